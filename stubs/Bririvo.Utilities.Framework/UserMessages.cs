// Stand-in for the maker's catalogue of user messages (only the kinds the callers show).
namespace Bririvo.Utilities.Framework
{
    public static class UserMessages
    {
        public enum InformationType
        {
            LicencingConfigurationNotFound
        }
    }
}
