using Alrinor.Sprout.Service.Contracts.Configuration;

namespace Alrinor.Sprout.Service.Clients.Localization
{
    /// <summary>
    /// Service names under which the clients find their settings in the services configuration.
    /// </summary>
    internal static class ClientServiceNames
    {
        public const string LocalizationFileTranslatorService = ServicesConfiguration.LocalizationStorageService;
    }
}
