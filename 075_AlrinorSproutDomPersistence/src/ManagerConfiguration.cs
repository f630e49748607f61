/*
 * Holds process-wide data paths and per-instance culture display names for persistence managers.
 * Each path property rejects a null, empty or malformed value when set, and throws when read
 * before being set. GetPredefinedFullFileName uses these paths to find a predefined file, so the
 * paths it reaches must be assigned first unless IsDisabled is true. Derived classes implement
 * GetDisplayName and may fill the DisplayNames table.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence
{
    public abstract partial class ManagerConfiguration
    {
        /// <summary>
        /// These fields are static, so every derived configuration and instance shares one set of
        /// paths.
        /// </summary>
        private static string codeBase;
        private static string cscsModelDirectory;
        private static string geoidModelDirectory;
        private static string predefinedDirectory;
        private static string sharedDataPath;
        private static string userDataPath;
        private static bool isDisabled;
        /// <summary>
        /// The outer key lookup ignores case under the invariant culture (see the constructor); the
        /// inner dictionaries are whatever derived code stores.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, string>> displayNames;

        public static string CodeBase
        {
            get
            {
                // A path that was never assigned is still null, so reading it raises
                // ApplicationException rather than returning null.
                ThrowIfNotInitialized(codeBase);
                return codeBase;
            }
            set
            {
                // Validation runs before assignment, so a rejected value leaves the previous path
                // in place.
                ThrowIfInvalidPathName(value);
                codeBase = value;
            }
        }

        public static string CscsModelDirectory
        {
            get
            {
                ThrowIfNotInitialized(cscsModelDirectory);
                return cscsModelDirectory;
            }
            set
            {
                ThrowIfInvalidPathName(value);
                cscsModelDirectory = value;
            }
        }

        public static string GeoidModelDirectory
        {
            get
            {
                ThrowIfNotInitialized(geoidModelDirectory);
                return geoidModelDirectory;
            }
            set
            {
                ThrowIfInvalidPathName(value);
                geoidModelDirectory = value;
            }
        }

        /// <summary>
        /// Unlike the path properties, this flag has no validation and defaults to false.
        /// </summary>
        public static bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        public static string PredefinedDirectory
        {
            get
            {
                ThrowIfNotInitialized(predefinedDirectory);
                return predefinedDirectory;
            }
            set
            {
                ThrowIfInvalidPathName(value);
                predefinedDirectory = value;
            }
        }

        public static string SharedDataPath
        {
            get
            {
                ThrowIfNotInitialized(sharedDataPath);
                return sharedDataPath;
            }
            set
            {
                ThrowIfInvalidPathName(value);
                sharedDataPath = value;
            }
        }

        public static string UserDataPath
        {
            get
            {
                ThrowIfNotInitialized(userDataPath);
                return userDataPath;
            }
            set
            {
                ThrowIfInvalidPathName(value);
                userDataPath = value;
            }
        }

        protected internal ConcurrentDictionary<string, ConcurrentDictionary<string, string>> DisplayNames
        {
            get { return displayNames; }
        }

        public abstract string GetDisplayName(string neutralName, CultureInfo culture);

        /// <summary>
        /// Returns the first existing candidate, checking the user directory, then the shared
        /// directory, then the code base, or null if none exists. For "a.xml",
        /// user/predefined/a.xml wins over shared/predefined/a.xml when both exist.
        /// </summary>
        protected static string GetPredefinedFullFileName(string fileName)
        {
            string fileFullName;

            // Returning here means a disabled configuration never reads the path properties, so
            // unset paths cannot throw.
            if (IsDisabled)
                return null;

            // Each path property is read only when its step is reached, so an unset later path
            // throws only if earlier candidates are missing.
            fileFullName = Path.Combine(UserDataPath, PredefinedDirectory, fileName);
            if (File.Exists(fileFullName))
                return fileFullName;

            fileFullName = Path.Combine(SharedDataPath, PredefinedDirectory, fileName);
            if (File.Exists(fileFullName))
                return fileFullName;

            // The code base is searched directly, without the predefined subdirectory.
            fileFullName = Path.Combine(CodeBase, fileName);
            if (File.Exists(fileFullName))
                return fileFullName;

            return null;
        }

        private static void ThrowIfInvalidPathName(object pathName)
        {
            // The argument is cast to string, and the exceptions name "pathName" rather than the
            // property being set.
            if (string.IsNullOrEmpty((string)pathName))
                throw new ArgumentNullException("pathName");

            // Path characters are checked by FileUtils.ContainsInvalidPathNameChars; a failing
            // value is quoted in the message using invariant formatting.
            if (FileUtils.ContainsInvalidPathNameChars((string)pathName))
            {
                throw new ArgumentException(string.Format(
                    CultureInfo.InvariantCulture, SR.ValueOfParameterIsNotValid, pathName), "pathName");
            }
        }

        private static void ThrowIfNotInitialized(object pathName)
        {
            if (string.IsNullOrEmpty((string)pathName))
                throw new ApplicationException(SR.ManagerConfigurationNotInitialized);
        }

        protected ManagerConfiguration()
        {
            // Case-insensitive keys mean "Length" and "length" map to the same inner dictionary.
            this.displayNames = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>(
                StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
