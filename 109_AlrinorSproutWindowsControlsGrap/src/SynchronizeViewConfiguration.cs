using System;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Utility;
using Microsoft.Win32;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Contains the configuration for synchronizing 3d point cloud view with Google Earth.
    /// </summary>
    public abstract class SynchronizeViewConfiguration
    {
        /// <summary>
        /// Contains the path to the shared data, where the exported binaries can be found.
        /// </summary>
        private static string sharedDataPath;

        /// <summary>
        /// Gets or sets the path to the data folder, where the binary files will be stored.
        /// This folder will be read by a plugin inside Google Earth.
        /// </summary>
        public static string SharedDataPath
        {
            get
            {
                // Reading before any valid set throws, so callers must assign the path first.
                ThrowIfNotInitialized(sharedDataPath);
                return sharedDataPath;
            }

            set
            {
                // Validation runs before assignment, so an invalid value leaves the previous path
                // in place.
                ThrowIfInvalidPathName(value);
                sharedDataPath = value;
            }
        }

        /// <summary>
        /// Gets the path of the Google Earth executable.
        /// </summary>
        /// <returns>The path of the Google Earth executable, if the Google Earth was correctly installed.</returns>
        public static string GetGoogleEarthExePath()
        {
            string path;
            // The .kmz association is tried before .kml; either counts only if the associated
            // executable is geplugin.exe, since another viewer may own the extension.
            var isSuccessful = SystemUtils.TryGetAssociatedExecutablePath(".kmz", out path);
            // EndsWith is case-sensitive and culture-dependent here, so a path ending in
            // "GEPLUGIN.EXE" is rejected.
            if (isSuccessful && path.EndsWith("geplugin.exe"))
            {
                return path;
            }

            isSuccessful = SystemUtils.TryGetAssociatedExecutablePath(".kml", out path);
            if (isSuccessful && path.EndsWith("geplugin.exe"))
            {
                return path;
            }

            RegistryKey currentUser;

            currentUser = Registry.CurrentUser.OpenSubKey(@"Software\Google\Google Earth Pro");
            // The Pro key is used only if it exists and has InstallLocation; otherwise the Plus
            // key is tried, even when its own InstallLocation is missing, which is rechecked
            // below.
            if (currentUser == null || currentUser.GetValue("InstallLocation") == null)
            {
                currentUser = Registry.CurrentUser.OpenSubKey(@"Software\Google\Google Earth Plus");
                if (currentUser == null)
                {
                    return null;
                }
            }

            var installLocation = currentUser.GetValue("InstallLocation");
            if (installLocation == null)
            {
                return null;
            }

            var installPath = installLocation.ToString();
            // A registry entry may outlive an uninstalled folder, so the directory is checked
            // before probing files.
            if (!Directory.Exists(installPath))
            {
                return null;
            }

            path = Path.Combine(installPath, "geplugin.exe");
            if (File.Exists(path))
            {
                return path;
            }

            // Falls back to the GE7 subfolder when the executable is not directly in the install
            // folder.
            path = Path.Combine(installPath, "GE7", "geplugin.exe");
            if (File.Exists(path))
            {
                return path;
            }

            return null;
        }

        /// <summary>
        /// Throws an exception if the path name isnt valid.
        /// </summary>
        /// <param name="pathName">A (directory) path name.</param>
        private static void ThrowIfInvalidPathName(object pathName)
        {
            // Null and empty both raise ArgumentNullException; a non-string object also fails here
            // because the cast yields null.
            if (string.IsNullOrEmpty(pathName as string))
            {
                throw new ArgumentNullException("pathName");
            }

            var stringPathName = pathName as string;
            if (stringPathName != null && FileUtils.ContainsInvalidPathNameChars(stringPathName))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, T3DResource.SynchronizeViewConfiguration_ThrowIfInvalidPathName_ArgumentPathName_isnotavalidpath, pathName), "pathName");
            }
        }

        /// <summary>
        /// Throws an exception if the path name has not been initialized.
        /// </summary>
        /// <param name="pathName">A (directory) path name.</param>
        private static void ThrowIfNotInitialized(object pathName)
        {
            if (string.IsNullOrEmpty(pathName as string))
            {
                throw new ApplicationException(T3DResource.SynchronizeViewConfiguration_ThrowIfNotInitialized_Synchronize3DPointCloudView_isnotinitialized);
            }
        }
    }
}
