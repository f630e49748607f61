using System;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>
    /// The user name under which licences are checked out.
    /// </summary>
    internal static class UserNameProvider
    {
        public static string LicensingUserName
        {
            get { return Environment.UserName; }
        }
    }
}
