// The signed-in user's name, e-mail and phone number that the new-project form suggests as surveyor details (no part holds them).
namespace Alrinor.Sprout.Windows.Components.Backstage
{
    using System;
    using System.DirectoryServices.AccountManagement;

    internal static class HardwareInventory
    {
        public static string CurrentUserName => Environment.UserName;

        public static string CurrentUserEmail => ReadUserPrincipal(p => p.EmailAddress);

        public static string CurrentUserPhoneNumber => ReadUserPrincipal(p => p.VoiceTelephoneNumber);

        /// <summary>
        /// A directory value of the current user; empty when the machine is not in a domain or the directory can't be reached.
        /// </summary>
        private static string ReadUserPrincipal(Func<UserPrincipal, string> read)
        {
            try
            {
                var principal = UserPrincipal.Current;
                return principal == null ? string.Empty : read(principal) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
