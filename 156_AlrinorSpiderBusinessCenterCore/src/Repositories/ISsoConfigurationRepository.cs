/*
 * Declares reading and writing the single SsoConfiguration, the writer also passing the acting
 * user's id.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface ISsoConfigurationRepository
    {
        void UpdateSsoConfiguration(SsoConfiguration ssoConfiguration, int createdByUserId);
        SsoConfiguration GetSsoConfiguration();
    }
}
