/*
 * Declares the contract for getting, paging, creating, renaming and deleting API keys by id; each
 * key comes back as an id, a name and the key string.
 */
using Ixtetor.Galralin.Application.Dtos;
using Ixtetor.Galralin.Application.Services;

namespace Ixtetor.Galralin.ApiKeyAuthorization.ApiKeys
{
    public interface IApiKeysAppService : IApplicationService
    {
        Task<ApiKeyDto> GetAsync(Guid id);

        Task<PagedResultDto<ApiKeyDto>> GetListAsync(PagedAndSortedResultRequestDto input);

        Task<ApiKeyDto> CreateAsync(ApiKeyCreateDto input);

        Task<ApiKeyDto> UpdateAsync(Guid id, ApiKeyUpdateDto input);

        Task DeleteAsync(Guid id);
    }

    public record ApiKeyDto(Guid Id, string Name, string Key);

    /// <summary>
    /// Callers give only a name; the id and key come back in the returned ApiKeyDto.
    /// </summary>
    public record ApiKeyCreateDto(string Name);

    public record ApiKeyUpdateDto(string Name);
}
