// Stand-in for the Ixtetor.Galralin framework: only the members that this client uses.
using System.Net.Http.Json;
using System.Reflection;
using Ixtetor.Galralin.DependencyInjection;
using Ixtetor.Galralin.Modularity;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.Application.Dtos
{
    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
    }

    public record PagedResultDto<T>(long TotalCount, List<T> Items);
}

namespace Ixtetor.Galralin.Application.Services
{
    public interface IApplicationService { }
}

namespace Ixtetor.Galralin.Content
{
    public interface IRemoteStreamContent : IDisposable
    {
        Stream GetStream();
    }
}

namespace Ixtetor.Galralin.DependencyInjection
{
    public class DependencyAttribute : Attribute
    {
        public bool ReplaceServices { get; set; }
    }

    public class ExposeServicesAttribute(params Type[] serviceTypes) : Attribute
    {
        public Type[] ServiceTypes { get; } = serviceTypes;
    }
}

namespace Ixtetor.Galralin.Modularity
{
    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
    }

    public abstract class GalralinModule
    {
        private IServiceCollection services;

        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class => services.Configure(configure);

        // Configures the modules that DependsOn names, depth first, then the module itself.
        public static IServiceCollection AddModule(IServiceCollection services, Type moduleType)
        {
            foreach (var type in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
                AddModule(services, type);
            var module = (GalralinModule)Activator.CreateInstance(moduleType);
            module.services = services;
            module.ConfigureServices(new ServiceConfigurationContext(services));
            return services;
        }
    }
}

namespace Ixtetor.Galralin.VirtualFileSystem
{
    public class GalralinVirtualFileSystemOptions
    {
        public FileSetList FileSets { get; } = new();
    }

    public class FileSetList : List<Assembly>
    {
        public void AddEmbedded<T>() => Add(typeof(T).Assembly);
    }
}

namespace Ixtetor.Galralin.Http.Client
{
    public enum ApplicationServiceTypes { All }

    public class GalralinHttpClientModule : GalralinModule { }

    public static class HttpClientProxyExtensions
    {
        // Added last, these registrations are the ones resolved.
        public static IServiceCollection AddHttpClientProxies(this IServiceCollection services, Assembly assembly,
            string remoteServiceName, bool asDefaultServices, ApplicationServiceTypes types)
        {
            var baseUrl = Environment.GetEnvironmentVariable($"RemoteServices__{remoteServiceName}__BaseUrl");
            foreach (var type in assembly.GetTypes())
                foreach (var serviceType in type.GetCustomAttribute<ExposeServicesAttribute>()?.ServiceTypes ?? [])
                    services.AddTransient(serviceType, _ =>
                    {
                        var proxy = Activator.CreateInstance(type);
                        type.GetProperty("BaseUrl").SetValue(proxy, baseUrl);
                        return proxy;
                    });
            return services;
        }
    }
}

namespace Ixtetor.Galralin.Http.Client.ClientProxying
{
    public class ClientProxyRequestTypeValue : List<(Type Type, object Value)>
    {
        public void Add(Type type, object value) => Add((type, value));
    }

    public abstract class ClientProxyBase<TService>
    {
        private static readonly HttpClient Client = new();

        public string BaseUrl { get; set; }

        // POSTs the JSON array of the argument values, in signature order.
        protected async Task<HttpResponseMessage> RequestAsync(string methodName, ClientProxyRequestTypeValue arguments = null)
        {
            var url = $"{BaseUrl}/api/{typeof(TService).Name}/{methodName}";
            return (await Client.PostAsJsonAsync(url, arguments?.Select(a => a.Value) ?? [])).EnsureSuccessStatusCode();
        }

        protected async Task<T> RequestAsync<T>(string methodName, ClientProxyRequestTypeValue arguments = null)
            => await (await RequestAsync(methodName, arguments)).Content.ReadFromJsonAsync<T>();
    }
}
