/*
 * Reports the HTTP client's base address as text, or null when none is set.
 */
namespace Alrinor.Sprout.Service.Clients.Localization
{
    public partial class LocalizationRepository
    {
        public string GetBaseUrl()
        {
            return this.httpClient.BaseAddress?.ToString();
        }
    }
}
