using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Localization
{
    /// <summary>
    /// The localization service's answer to a sign-in.
    /// </summary>
    internal sealed class ServiceAuthorization
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
