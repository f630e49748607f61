/*
 * Exposes six special folders as properties, each calling Environment.GetFolderPath on every read.
 * Nothing is cached, so each value follows the current user and platform.
 */
namespace Alrinor.Sprout.Utility
{
    using System;

    /// <summary>
    /// The special folders of this machine and user.
    /// </summary>
    public static class EnvironmentPath
    {
        /// <summary>
        /// This folder is shared by all users of the machine, unlike LocalApplicationData.
        /// </summary>
        public static string CommonApplicationData => Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        public static string CommonDocuments => Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

        public static string Desktop => Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        public static string LocalApplicationData => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public static string MyDocuments => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        public static string UserProfile => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
    }
}
