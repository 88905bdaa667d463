// Stand-in for the ApiKeyAuthorization remote service: keeps API keys in memory and answers the proxies.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Ixtetor.Galralin.ApiKeyAuthorization;

public class ApiKeyAuthorizationServer : IDisposable
{
    private readonly HttpListener listener = new();

    // No sign-in here, so both services share them: a caller's own keys are all keys.
    private readonly List<JsonObject> keys = [];

    public ApiKeyAuthorizationServer(string baseUrl)
    {
        listener.Prefixes.Add(baseUrl.TrimEnd('/') + "/");
        listener.Start();
        _ = ServeAsync();
    }

    public void Dispose() => listener.Close();

    private async Task ServeAsync()
    {
        while (listener.IsListening)
        {
            var context = await listener.GetContextAsync();
            var answer = Answer(context.Request.Url.Segments[^1], JsonNode.Parse(context.Request.InputStream).AsArray());
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.Close(Encoding.UTF8.GetBytes(answer ?? ""), false);
        }
    }

    // The JSON result, or null where no key has the id or the action is not served.
    private string Answer(string action, JsonArray arguments)
    {
        var input = arguments.FirstOrDefault();
        if (action == "CreateAsync")
        {
            var key = new JsonObject { ["id"] = Guid.NewGuid().ToString(), ["name"] = (string)input["name"],
                ["key"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)) };
            keys.Add(key);
            return key.ToJsonString();
        }
        if (action == "GetListAsync")
        {
            var found = keys.Where(k => ((string)k["name"]).Contains((string)input["filterText"] ?? "")).ToList();
            var page = found.Skip((int)input["skipCount"]).Take((int)input["maxResultCount"]).Select(k => k.DeepClone());
            return new JsonObject { ["totalCount"] = found.Count, ["items"] = new JsonArray([.. page]) }.ToJsonString();
        }
        var stored = action is "GetAsync" or "UpdateAsync" or "DeleteAsync" ? keys.Find(k => (string)k["id"] == (string)input) : null;
        if (stored == null)
            return null;
        if (action == "UpdateAsync")
            stored["name"] = (string)arguments[1]["name"];
        return action == "DeleteAsync" && keys.Remove(stored) ? "" : stored.ToJsonString();
    }
}
