/*
 * Declares a second API key contract with the same get, create, update and delete calls, plus
 * paging with a filter text and an Excel export.
 */
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.Application.Services;
using Ixtetor.Galralin.ApiKeyAuthorization.Shared;
using Ixtetor.Galralin.Content;

namespace Ixtetor.Galralin.ApiKeyAuthorization.MyApiKeys
{
    public interface IMyApiKeysAppService : IApplicationService
    {
        Task<PagedResultDto<MyApiKeyDto>> GetListAsync(GetMyApiKeysInput input);

        Task<MyApiKeyDto> GetAsync(Guid id);

        Task DeleteAsync(Guid id);

        Task<MyApiKeyDto> CreateAsync(MyApiKeyCreateDto input);

        Task<MyApiKeyDto> UpdateAsync(Guid id, MyApiKeyUpdateDto input);

        Task<IRemoteStreamContent> GetListAsExcelFileAsync(MyApiKeyExcelDownloadDto input);

        Task<DownloadTokenResultDto> GetDownloadTokenAsync();
    }

    public record MyApiKeyDto(Guid Id, string Name, string Key);

    public record MyApiKeyCreateDto(string Name);

    public record MyApiKeyUpdateDto(string Name);

    /// <summary>
    /// GetDownloadTokenAsync returns a token in a DownloadTokenResultDto, and this export input
    /// carries a DownloadToken beside the filter text.
    /// </summary>
    public record MyApiKeyExcelDownloadDto(string DownloadToken, string FilterText);

    /// <summary>
    /// Adds FilterText to the inherited paging fields.
    /// </summary>
    public class GetMyApiKeysInput : PagedAndSortedResultRequestDto
    {
        public string FilterText { get; set; }
    }
}
