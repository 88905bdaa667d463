/*
 * Registers HTTP client proxies for the application service interfaces in the contracts assembly
 * under the remote service name "ApiKeyAuthorization". It also adds this module's embedded files
 * to the virtual file system, and it declares dependence on the contracts and HTTP client modules.
 */
namespace Ixtetor.Galralin.ApiKeyAuthorization;

using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Galralin.Http.Client;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.VirtualFileSystem;

[DependsOn(
    typeof(ApiKeyAuthorizationApplicationContractsModule),
    typeof(GalralinHttpClientModule)
)]
public class ApiKeyAuthorizationHttpApiClientModule : GalralinModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddHttpClientProxies(
            typeof(ApiKeyAuthorizationApplicationContractsModule).Assembly,
            "ApiKeyAuthorization",
            true,
            ApplicationServiceTypes.All
        );

        Configure<GalralinVirtualFileSystemOptions>(options =>
        {
            // Adds the resources embedded in this module's assembly as a file set, so the virtual
            // file system can resolve them.
            options.FileSets.AddEmbedded<ApiKeyAuthorizationHttpApiClientModule>();
        });
    }
}
