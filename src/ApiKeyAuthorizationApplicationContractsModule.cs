namespace Ixtetor.Galralin.ApiKeyAuthorization;

using Ixtetor.Galralin.Modularity;

/// <summary>
/// Holds the application service interfaces and their DTOs.
/// </summary>
public class ApiKeyAuthorizationApplicationContractsModule : GalralinModule
{
}
