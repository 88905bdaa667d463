/*
 * Wraps the single token string that GetDownloadTokenAsync returns.
 */
namespace Ixtetor.Galralin.ApiKeyAuthorization.Shared
{
    public record DownloadTokenResultDto(string Token);
}
