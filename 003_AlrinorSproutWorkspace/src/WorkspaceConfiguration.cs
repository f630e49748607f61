using System;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace
{
	/// <summary>
	/// Provides configuration settings used by the <see cref="WorkspaceService"/>.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The behavior of the <see cref="WorkspaceService"/> depends heavily on the current
	/// application environment (e.g. deployment configuration, OEM, devel vs. retail mode etc.).
	/// This class stores various configuration settings which are either database design dependent 
	/// or environment specific and can be set in a host-specific manner by overriding the 
	/// corresponding properties in a derived class or by assigning them in a static constructor.
	/// </para>
	/// <para>
	/// Unless otherwise noted, changes to the configuration settings will have an effect only 
	/// before the construction of the first instance of a <see cref="WorkspaceService"/> class. 
	/// Therefore all configuration changes should be made at the beginning of the program execution, 
	/// e.g. in the Main method.
	/// </para>
	/// </remarks>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[CLSCompliant(false)]
	public abstract class WorkspaceConfiguration
	{
		#region public fields

		/// <summary>
		/// Gets/Sets the extension of database files.
		/// </summary>
		/// <returns>
		/// The extension of database files.
		/// </returns>
		public static string DatabaseFileExtension
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
			    // Reading before a host has assigned this value throws instead of returning null.
			    // Hosts must set it early, before the first WorkspaceService exists.
			    ThrowIfNotInitialized(databaseFileExtension);
                return databaseFileExtension; 
			}
			[System.Diagnostics.DebuggerHidden]
			set
			{
			    // Validation runs before the field is assigned. A rejected value throws and leaves
			    // the previous extension in place.
			    ThrowIfInvalidFileName(value);
                databaseFileExtension = value; 
			}
		}

        /// <summary>
		/// Gets/Sets the path to the default data directory.
		/// </summary>
		/// <returns>
		/// The path to the default data directory.
		/// </returns>
		public static string DefaultDataPath
		{
			[System.Diagnostics.DebuggerHidden]
            get
			{
                // An unset default data path throws on read, so callers never build paths from
                // null.
                ThrowIfNotInitialized(defaultDataPath);
				return defaultDataPath; 
			}
			[System.Diagnostics.DebuggerHidden]
            set
            {
                // Checking first keeps an invalid path from ever being stored. A failed assignment
                // keeps the earlier path.
                ThrowIfInvalidPathName(value);
                defaultDataPath = value; 
            }
        }

		/// <summary>
		/// Gets/Sets whether the application is forced to user mode, independent of the user account the application is currently running with.
		/// </summary>
		/// <remarks>
		/// When this property is set to <c>true</c>, the <see cref="WorkspaceService"/> will be set into user mode. In user mode the user cannot change shared workspace settings.
		/// </remarks>
		public static bool IsUserModeForced
		{
			// This flag has no initialization check. It reads false until a host sets it.
			[System.Diagnostics.DebuggerHidden]
			get { return isUserModeForced; }
			[System.Diagnostics.DebuggerHidden]
			set { isUserModeForced = value; }
		}

		/// <summary>
		/// Gets/Sets the path to the profiles directory.
		/// </summary>
		/// <returns>
		/// The path to the profiles directory.
		/// </returns>
		public static string ProfilesDirectory
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
			    // Unset or empty values throw here rather than on later use of the path.
			    ThrowIfNotInitialized(profilesDirectory);
                return profilesDirectory; 
			}
			[System.Diagnostics.DebuggerHidden]
			set
			{
			    // The value must be non-empty and free of characters invalid in a path. Otherwise
			    // the field keeps its old value.
			    ThrowIfInvalidPathName(value);
                profilesDirectory = value; 
			}
		}

        /// <summary>
		/// Gets/Sets the extension of project files.
		/// </summary>
		/// <returns>
		/// The extension of project files.
		/// </returns>
		public static string ProjectFileExtension
		{
			[System.Diagnostics.DebuggerHidden]
			get { 
			    // The getter still refuses a null or empty extension. An empty assignment is
			    // stored but fails on the next read.
			    ThrowIfNotInitialized(projectFileExtension);
                return projectFileExtension; 
			}
			[System.Diagnostics.DebuggerHidden]
			set
			{
			    projectFileExtension = value;
			}
		}

		/// <summary>
		/// Gets/Sets the extension of project template files.
		/// </summary>
		/// <returns>
		/// The extension of project template files.
		/// </returns>
		public static string ProjectTemplateFileExtension
		{
            [System.Diagnostics.DebuggerHidden]
            get
            {
                // A null or empty stored value throws here, whatever the setter accepted.
                ThrowIfNotInitialized(projectTemplateFileExtension);
                return projectTemplateFileExtension; 
            }
            [System.Diagnostics.DebuggerHidden]
            set
            {
                projectTemplateFileExtension = value;
            }
        }

		/// <summary>
		/// Gets/Sets the path to the project templates directory.
		/// </summary>
		/// <returns>
		/// The path to the project templates directory.
		/// </returns>
		public static string ProjectTemplatesDataPath
		{
            [System.Diagnostics.DebuggerHidden]
			get
			{
                ThrowIfNotInitialized(projectTemplatesDataPath);
				return projectTemplatesDataPath;
            }
			[System.Diagnostics.DebuggerHidden]
            set
            {
                // The path check runs before storage, so invalid input leaves the setting
                // unchanged.
                ThrowIfInvalidPathName(value);
                projectTemplatesDataPath = value; 
            }
        }

		/// <summary>
		/// Gets/Sets the name of the shared workspace data directory.
		/// </summary>
		/// <returns>
		/// The shared workspace data directory.
		/// </returns>
		public static string SharedDataPath
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
			    ThrowIfNotInitialized(sharedDataPath);
                return sharedDataPath; 
			}
			[System.Diagnostics.DebuggerHidden]
			set
			{
			    // This setting follows the same order: validate, then store. A rejected value
			    // never replaces a configured one.
			    ThrowIfInvalidPathName(value);
                sharedDataPath = value; 
			}
		}

        /// <summary>
		/// Gets/Sets the path to the user specific data files.
		/// </summary>
		/// <returns>
		/// The path to the user specific data files.
		/// </returns>
		public static string UserDataPath
		{
            [System.Diagnostics.DebuggerHidden]
            get
            {
                ThrowIfNotInitialized(userDataPath);
                return userDataPath; 
            }
            [System.Diagnostics.DebuggerHidden]
            set
            {
                // The user path is validated like the other folders. Null, empty or bad characters
                // throw before assignment.
                ThrowIfInvalidPathName(value);
                userDataPath = value; 
            }
        }

		#endregion

		#region private fields

		/// <summary>
		/// These statics back all properties and are shared by every derived configuration. They
		/// stay null until assigned.
		/// </summary>
		private static string databaseFileExtension;
		private static string defaultDataPath;
		private static string profilesDirectory;
		private static string projectFileExtension;
		private static string projectTemplateFileExtension;
		private static string projectTemplatesDataPath;
		private static string sharedDataPath;
		private static string userDataPath;
		private static bool isUserModeForced;

		#endregion

		#region private methods

        [System.Diagnostics.DebuggerHidden]
        private static void ThrowIfInvalidFileName(object fileName)
        {
            // Extensions go through the file-name check, not the path check, so a value holding a
            // directory separator or another character invalid in a file name is refused.
            if (string.IsNullOrEmpty((string)fileName))
            {
                throw new ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21170));
            }
            if (FileUtils.ContainsInvalidFileNameChars((string)fileName))
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21190), fileName), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21170));
            }
        }

        [System.Diagnostics.DebuggerHidden]
        private static void ThrowIfInvalidPathName(object pathName)
        {
            // Null and empty are both rejected with ArgumentNullException. Only a non-empty string
            // reaches the character check.
            if (string.IsNullOrEmpty((string)pathName))
            {
                throw new ArgumentNullException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21236));
            }
            if (FileUtils.ContainsInvalidPathNameChars((string)pathName))
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21256), pathName), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21236));
            }
        }

		/// <summary>
		/// Every getter except IsUserModeForced runs this check. A value that was never assigned,
		/// or is empty, fails here with an ApplicationException on first read. It does not quietly
		/// return null.
		/// </summary>
		private static void ThrowIfNotInitialized(object pathName)
		{
			if( string.IsNullOrEmpty( (string)pathName ) )
			{
                throw new ApplicationException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(21302));
			}
		}

		#endregion
    }
}
