/*
 * Carries one login attempt: the user name and password, the client's browser and operating system
 * with their versions, and the RememberMe and IsInteractive flags.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class UserLogin
    {
        public string UserName { get; set; }

        public string Password { get; set; }
        
        public string Browser { get; set; }

        public string BrowserVersion { get; set; }

        public string OperatingSystem { get; set; }

        public string OperatingSystemVersion { get; set; }

        public bool RememberMe { get; set; }

        public bool IsInteractive { get; set; }
        
        
    }
}
