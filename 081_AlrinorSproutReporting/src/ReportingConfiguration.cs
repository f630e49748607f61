using System;
using System.Globalization;
using Alrinor.Sprout.Utility;
using ApplicationErrors = Alrinor.Sprout.Utility.Properties.Resources;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>Provides configuration details for reporting.</summary>
    public abstract class ReportingConfiguration
    {
        // === Member Variables ===

        /// <summary>Holds the directory where report templates reside.</summary>
        private static string reportsDirectory;

        /// <summary>Holds the provided path to read-only shared data.</summary>
        private static string sharedDataPath;

        /// <summary>Holds the provided path to read-write user data.</summary>
        private static string userDataPath;

        /// <summary>Holds the fully-qualified path to the codebase of the library.</summary>
        private static string codeBase;

        // === Constants ===

        /// <summary>The search pattern of a report package: the template file of a report.</summary>
        public const string PackageExtension = "*.cshtml";

        /// <summary>The extension of a report's metadata file, beside its package (checked against report.xsd).</summary>
        public const string ReportExtension = ".xml";

        /// <summary>The category, and template name, of the general report part.</summary>
        public const string ReportGeneralCategory = "General";

        // === Properties ===

        /// <summary>Gets or sets the reports directory.</summary>
        public static string ReportsDirectory
        {
            get
            {
                // Reading before any value was set fails here rather than handing back null, so
                // callers learn early that start-up never supplied the folder.
                ThrowIfNotInitialized(reportsDirectory);

                return reportsDirectory;
            }

            set
            {
                // Null, empty, or a path with invalid characters is rejected before the field
                // changes, so a failed set keeps the old value.
                ThrowIfInvalidPathName(value);

                reportsDirectory = value;
            }
        }

        /// <summary>Gets or sets the configuration codebase.</summary>
        public static string CodeBase
        {
            get
            {
                // Reading CodeBase needs the same explicit setup as the other three paths.
                ThrowIfNotInitialized(codeBase);

                return codeBase;
            }

            set
            {
                ThrowIfInvalidPathName(value);

                codeBase = value;
            }
        }

        /// <summary>Gets or sets the path to the shared data.</summary>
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

        /// <summary>Gets or sets the path to the user data.</summary>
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

        // === Methods (Private) ===

        /// <summary>Indicates whether the specified value is a valid path name.</summary>
        /// <param name="pathName">The path to check.</param>
        private static void ThrowIfInvalidPathName(object pathName)
        {
            // Null and empty are both reported as ArgumentNullException under the parameter name
            // "value", matching the property setter that calls this.
            if (string.IsNullOrEmpty((string)pathName))
            {
                throw new ArgumentNullException("value");
            }

            // Only characters are checked; the path need not exist on disk.
            if (FileUtils.ContainsInvalidPathNameChars((string)pathName))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, ApplicationErrors.InvalidPathName, pathName), "value");
            }
        }

        /// <summary>Indicates whether the specified value is set.</summary>
        /// <param name="pathName">The value to check.</param>
        private static void ThrowIfNotInitialized(object pathName)
        {
            // An empty string counts as not set, the same rule the setters use.
            if (string.IsNullOrEmpty((string)pathName))
            {
                // ApplicationException is thrown here, not InvalidOperationException; callers
                // catching a specific type must use this one.
                throw new ApplicationException("The application has not been explicitly initialized.");
            }
        }
    }
}
