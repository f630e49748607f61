// The signed-in user's name, e-mail and phone number that the new-project form suggests as surveyor details (no part holds them).
namespace Alrinor.Sprout.Windows.Components.Backstage
{
    using System;
    using System.DirectoryServices.AccountManagement;

    internal static class HardwareInventory
    {
        public static string CurrentUserName => Environment.UserName;

        public static string CurrentUserEmail => ReadUserPrincipal(() => UserPrincipal.Current?.EmailAddress);

        public static string CurrentUserPhoneNumber => ReadUserPrincipal(() => UserPrincipal.Current?.VoiceTelephoneNumber);

        /// <summary>
        /// A directory value of the current user; empty when the machine is not in a domain, the directory can't be reached
        /// or the directory library is missing (the lambda that names it is compiled only inside the try).
        /// </summary>
        private static string ReadUserPrincipal(Func<string> read)
        {
            try
            {
                return read() ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
