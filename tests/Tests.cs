/*
 * Checks both services end to end against the in-memory server; a failed check throws, so the
 * summary prints only when all checks passed.
 */
#:project ../src
#:property PublishAot=false
// The tests, and the example of a host: it adds the module, then calls both services.
using Ixtetor.Galralin.ApiKeyAuthorization;
using Ixtetor.Galralin.ApiKeyAuthorization.ApiKeys;
using Ixtetor.Galralin.ApiKeyAuthorization.MyApiKeys;
using Ixtetor.Galralin.Modularity;
using Microsoft.Extensions.DependencyInjection;

const string baseUrl = "http://localhost:5781";
// Set before AddModule, because the stub's AddHttpClientProxies reads this variable once, at
// registration, for every proxy.
Environment.SetEnvironmentVariable("RemoteServices__ApiKeyAuthorization__BaseUrl", baseUrl);
using var server = new ApiKeyAuthorizationServer(baseUrl);
var services = GalralinModule.AddModule(new ServiceCollection(), typeof(ApiKeyAuthorizationHttpApiClientModule)).BuildServiceProvider();
var apiKeys = services.GetRequiredService<IApiKeysAppService>();
var myApiKeys = services.GetRequiredService<IMyApiKeysAppService>();
var passed = 0;

void Check(bool condition, string job)
{
    if (!condition) throw new Exception("failed: " + job);
    passed++;
}

var key = await apiKeys.CreateAsync(new ApiKeyCreateDto("ci"));
await apiKeys.UpdateAsync(key.Id, new ApiKeyUpdateDto("build"));
// Record equality compares Id, Name and Key, so this holds only if the rename kept the id and key.
var renamed = await apiKeys.GetAsync(key.Id) == key with { Name = "build" };
await apiKeys.DeleteAsync(key.Id);
// A deleted id gets 404, so EnsureSuccessStatusCode faults the task with HttpRequestException, and
// ContinueWith yields true instead of throwing.
var gone = await apiKeys.GetAsync(key.Id).ContinueWith(t => t.Exception?.InnerException is HttpRequestException);
Check(renamed && gone, "API keys");

foreach (var name in new[] { "deploy-a", "deploy-b", "other" })
    await myApiKeys.CreateAsync(new MyApiKeyCreateDto(name));
// "deploy" matches deploy-a and deploy-b, so TotalCount is 2 and skipping one leaves deploy-b.
var page = await myApiKeys.GetListAsync(new GetMyApiKeysInput { FilterText = "deploy", SkipCount = 1, MaxResultCount = 1 });
Check(page.TotalCount == 2 && page.Items.Single().Name == "deploy-b", "my API keys");

Console.WriteLine($"{passed} passed, 0 failed");
