/*
 * Client-side implementation of IApiKeysAppService that turns each interface call into a remote
 * request through the inherited RequestAsync. Each call names the operation with nameof and pairs
 * each argument with its declared type. The attributes ask for this class to replace other
 * registrations of the service and to be exposed under both the interface and its own class.
 */
using Ixtetor.Galralin.Http.Client.ClientProxying;
using Ixtetor.Galralin.Application.Services;
using Ixtetor.Galralin.DependencyInjection;
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.Application.Dtos;

namespace Ixtetor.Galralin.ApiKeyAuthorization.ApiKeys
{
    [Dependency(ReplaceServices = true)]
    [ExposeServices(typeof(IApiKeysAppService), typeof(ApiKeysClientProxy))]
    public class ApiKeysClientProxy : ClientProxyBase<IApiKeysAppService>, IApiKeysAppService
    {
        public virtual async Task<ApiKeyDto> GetAsync(Guid id)
        {
            return await RequestAsync<ApiKeyDto>(nameof(GetAsync), new ClientProxyRequestTypeValue{ { typeof(Guid), id } });
        }

        public virtual async Task<PagedResultDto<ApiKeyDto>> GetListAsync(PagedAndSortedResultRequestDto input)
        {
            return await RequestAsync<PagedResultDto<ApiKeyDto>>(nameof(GetListAsync), new ClientProxyRequestTypeValue{ { typeof(PagedAndSortedResultRequestDto), input } });
        }

        public virtual async Task<ApiKeyDto> CreateAsync(ApiKeyCreateDto input)
        {
            return await RequestAsync<ApiKeyDto>(nameof(CreateAsync), new ClientProxyRequestTypeValue{ { typeof(ApiKeyCreateDto), input } });
        }

        public virtual async Task<ApiKeyDto> UpdateAsync(Guid id, ApiKeyUpdateDto input)
        {
            // Both arguments go into one request value, id then input, each keyed by its declared
            // parameter type.
            return await RequestAsync<ApiKeyDto>(nameof(UpdateAsync), new ClientProxyRequestTypeValue{ { typeof(Guid), id }, { typeof(ApiKeyUpdateDto), input } });
        }

        public virtual async Task DeleteAsync(Guid id)
        {
            // Uses the non-generic RequestAsync because DeleteAsync has no result to deserialize.
            await RequestAsync(nameof(DeleteAsync), new ClientProxyRequestTypeValue{ { typeof(Guid), id } });
        }
    }
}
