/*
 * Holds app-wide constants and an interface that exposes an array of user privileges; the two
 * token lengths are 256 and 64.
 */
#nullable enable
namespace Alrinor.Spider.BusinessCenter.Core
{
    public interface ISBCRolesForAttributes
    {
        Model.UserPrivileges[] Privileges { get; }
    }

    public static class SBCConstants
    {
        public const string DefaultMobilePageAppUrl = "MyProfile";

        public const string DefaultMobilePageImageUrl = "Content/Images/Icons64/info.png";

        public const int SessionTokenLength = 256;

        public const int UserActivationTokenLength = 64;
    }
}
