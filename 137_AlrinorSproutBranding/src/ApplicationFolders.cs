using System;
using System.Configuration;
using System.Reflection;
using System.IO;
using NLog;
using Alrinor.Sprout.Branding.Properties;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Represents a collection of application folders.
    /// </summary>
    public static class ApplicationFolders
    {
        /// <summary>
        /// Folder name for CSCS models
        /// </summary>
        public const string CscsModelDirectory = "cscs models";

        /// <summary>
        /// Folder name for Geoid models
        /// </summary>
        public const string GeoidModelDirectory = "geoid models";

        /// <summary>
        /// Folder name for storing Log Files
        /// </summary> 
        public const string LogsDirectory = "logs";

        /// <summary>
        /// Files name for predefined files like Profile and Reports
        /// </summary>
        public const string PredefinedDirectory = "predefined";

        /// <summary>
        /// Folder name for Profiles
        /// </summary>
        public const string ProfilesDirectory = "profiles";

        /// <summary>
        /// Folder name for Projects
        /// </summary> 
        public const string ProjectsDirectory = "Projects";

        /// <summary>
        /// Folder name for storing Reports
        /// </summary>
        public const string ReportsDirectory = "reports";

        /// <summary>
        /// Each Lazy is computed once, on first use, and shared across threads from then on.
        /// </summary>
        private static readonly Lazy<string> m_CodeBase;

        private static readonly Lazy<string> m_SharedDocumentPath;

        private static readonly Lazy<bool> m_IsUserModeForced;

        private static readonly Logger Logger;

        static ApplicationFolders()
        {
            // The logger is assigned first, because the user-mode factory logs through it.
            Logger = LogManager.GetCurrentClassLogger();
            m_CodeBase = new Lazy<string>(() =>
            {
                // This is the folder of the assembly that contains this class, which need not be
                // the entry executable's folder.
                var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return dir;
            });

            m_SharedDocumentPath = new Lazy<string>(() =>
            {
                var dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Gives a machine-wide root ending in a separator, such as
                // "<CommonAppData>\Alrinor Valleren\SPROUT\<version>\", so callers append
                // subfolder names directly.
                return string.Format("{0}\\Alrinor Valleren\\SPROUT\\{1}\\", dir, CoreConstants.SOFTWARE_VERSION);
            });

            m_IsUserModeForced = new Lazy<bool>(() =>
            {
                bool isUserModeForced = false;
                try
                {
                    // A missing setting leaves the result false; a value that is not a boolean
                    // throws, is logged as a warning, and also gives false.
                    isUserModeForced =
                            Also.AsTyped(() => ConfigurationManager.AppSettings[CoreConstants.FORCE_USER_MODE]).WhenNotNull(
                                    std => Convert.ToBoolean(std));
                }
                catch (Exception ex)
                {
                    Logger.Warn(Resources.Log_FOLDER_USER_MODE, ex);
                }

                return isUserModeForced;
            });
        }

        /// <summary>
        /// Gets the code base (directory in which the executing assembly resides)
        /// </summary>
        /// <value>The code base.</value>
        public static string CodeBase
        {
            get
            {
                return m_CodeBase.Value;
            }
        }

        /// <summary>
        /// Gets the shared root folder for reading application data
        /// </summary>
        public static string DefaultDataPath
        {
            get
            {
                return Path.Combine(CodeBase, "data");
            }
        }

        /// <summary>
        /// Gets the shared root folder for reading application documents
        /// </summary>
        public static string DefaultDocumentPath
        {
            get
            {
                return Path.Combine(CodeBase, "documents");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is user mode forced by the AppSettings section of the configuration.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is user mode forced; otherwise, <c>false</c>.
        /// </value>
        public static bool IsUserModeForced
        {
            get
            {
                return m_IsUserModeForced.Value;
            }
        }

        /// <summary>
        /// Gets the shared root folder for reading and writing application settings
        /// </summary>
        public static string SharedDataPath
        {
            // Forced user mode sends shared data to the per-user folder, which has no version
            // segment, unlike the machine-wide path.
            get { return IsUserModeForced ? UserDataPath : m_SharedDocumentPath.Value + @"data\"; }
        }

        /// <summary>
        /// Gets the shared root folder for reading and writing application settings
        /// </summary>
        public static string SharedDocumentPath
        {
            get { return IsUserModeForced ? UserDocumentPath : m_SharedDocumentPath.Value + @"documents\"; }
        }

        /// <summary>
        /// Gets the user root folder for reading application settings
        /// </summary>
        public static string UserDataPath
        {
            get
            {
                // Unlike UserDocumentPath, this path carries no version folder, so every version
                // shares the same user data.
                string userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Alrinor Valleren\\SPROUT\\data\\";
                return userDataPath;
            }
        }

        /// <summary>
        /// Gets the user root folder for reading application settings
        /// </summary>
        public static string UserDocumentPath
        {
            get
            {
                // Uses the entry assembly's simple name, so the folder depends on which executable
                // is hosting; GetEntryAssembly can be null in unmanaged hosts, and then this line
                // throws.
                var asmPN = new System.Reflection.AssemblyName(Assembly.GetEntryAssembly().FullName).Name;
                string strProductName = asmPN;

                string documentPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\Alrinor GeoCOM";
                // Example: "<MyDocuments>\Alrinor GeoCOM\<entry assembly name>\<version>\", with a
                // trailing separator.
                string userDocumentPath = string.Format(@"{0}\{1}\{2}\", documentPath, strProductName, CoreConstants.SOFTWARE_VERSION);
                return userDocumentPath;
            }
        }
    }
}
