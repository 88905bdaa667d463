/*
 * Client-side implementation of IMyApiKeysAppService that forwards list, read, create, update,
 * delete, spreadsheet export and download-token calls to the remote service through RequestAsync.
 * Each method passes its own name and a set of arguments keyed by their types. The attributes
 * register the proxy for the interface, replacing other registrations, and under its own class.
 */
using Ixtetor.Galralin.Application.Dtos;
using System;
using Ixtetor.Galralin.Http.Client.ClientProxying;
using Ixtetor.Galralin.Content;
using Ixtetor.Galralin.ApiKeyAuthorization.Shared;
using Ixtetor.Galralin.Application.Services;
using Ixtetor.Galralin.DependencyInjection;
using System.Threading.Tasks;

namespace Ixtetor.Galralin.ApiKeyAuthorization.MyApiKeys.ClientProxies
{
    [Dependency(ReplaceServices = true)]
    [ExposeServices(typeof(IMyApiKeysAppService), typeof(MyApiKeysClientProxy))]
    public class MyApiKeysClientProxy : ClientProxyBase<IMyApiKeysAppService>, IMyApiKeysAppService
    {
        public virtual async Task<PagedResultDto<MyApiKeyDto>> GetListAsync(GetMyApiKeysInput input)
        {
            return await RequestAsync<PagedResultDto<MyApiKeyDto>>(nameof(GetListAsync), new ClientProxyRequestTypeValue{ { typeof(GetMyApiKeysInput), input } });
        }

        public virtual async Task<MyApiKeyDto> GetAsync(Guid id)
        {
            return await RequestAsync<MyApiKeyDto>(nameof(GetAsync), new ClientProxyRequestTypeValue{ { typeof(Guid), id } });
        }

        public virtual async Task DeleteAsync(Guid id)
        {
            await RequestAsync(nameof(DeleteAsync), new ClientProxyRequestTypeValue{ { typeof(Guid), id } });
        }

        public virtual async Task<MyApiKeyDto> CreateAsync(MyApiKeyCreateDto input)
        {
            return await RequestAsync<MyApiKeyDto>(nameof(CreateAsync), new ClientProxyRequestTypeValue{ { typeof(MyApiKeyCreateDto), input } });
        }

        public virtual async Task<MyApiKeyDto> UpdateAsync(Guid id, MyApiKeyUpdateDto input)
        {
            // The id and the update DTO travel together in one request value, keyed by Guid and
            // MyApiKeyUpdateDto.
            return await RequestAsync<MyApiKeyDto>(nameof(UpdateAsync), new ClientProxyRequestTypeValue{ { typeof(Guid), id }, { typeof(MyApiKeyUpdateDto), input } });
        }

        public virtual async Task<IRemoteStreamContent> GetListAsExcelFileAsync(MyApiKeyExcelDownloadDto input)
        {
            // The result type is IRemoteStreamContent, so the exported file comes back as stream
            // content rather than as a deserialized DTO.
            return await RequestAsync<IRemoteStreamContent>(nameof(GetListAsExcelFileAsync), new ClientProxyRequestTypeValue{ { typeof(MyApiKeyExcelDownloadDto), input } });
        }

        public virtual async Task<DownloadTokenResultDto> GetDownloadTokenAsync()
        {
            // The method takes no parameters, so RequestAsync gets only the method name and no
            // argument set.
            return await RequestAsync<DownloadTokenResultDto>(nameof(GetDownloadTokenAsync));
        }
    }
}
