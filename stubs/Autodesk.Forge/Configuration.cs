// Stand-in for the Forge SDK's configuration: the service's base address and the access token that the API calls send.
namespace Autodesk.Forge
{
    public class Configuration
    {
        public static Configuration Default { get; set; } = new Configuration { BasePath = "https://developer.api.autodesk.com" };

        public string BasePath { get; set; }

        public string AccessToken { get; set; }
    }
}
