using System;
using System.IO;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// Profile definitions describe sets of configurations. It allows users to 
   /// create different configurations from which to choose when and/or where
   /// required.
   /// </summary>
   public sealed partial class ProfileDefinition
   {
      #region Constants
      /// <summary>
      /// States the name of the default profile, that is created if no profile
      /// is requested.
      /// </summary>
      public const string DefaultName = "default";
      #endregion

      #region Singleton
      /// <summary>
      /// Built once at type initialisation; its name is the reserved default name, which
      /// IsValidProfileName rejects for user profiles.
      /// </summary>
      private static readonly ProfileDefinition defaultProfileDefinition
         = new ProfileDefinition(DefaultName);

      /// <summary>
      /// Gets the singleton default profile definition.
      /// </summary>
      public static ProfileDefinition Default => defaultProfileDefinition;
      #endregion



      #region Class Methods
      /// <summary>
      /// Checks if the given string is a valid profile name definition. An
      /// empty name is not valid and the name must not contain characters that
      /// are invalid in file names. The profile name 'default' is not a valid
      /// name. This name will be assigned if no profile name is requested.
      /// </summary>
      /// <param name="name">The name to be verified.</param>
      /// <returns>True if the string is valid, false otherwise.</returns>
      static public bool IsValidProfileName(string name)
      {
         // Null is treated like empty so callers need no separate null check before validating.
         if (string.IsNullOrEmpty(name))
         {
            // an empty name is not accepted
            return false;
         }
         // The comparison is ordinal and case-sensitive, so "Default" or "DEFAULT" pass this
         // check.
         if(name.Equals(DefaultName))
         {
            // same name as internally used for default profile, that cannot
            // be saved, therefore we do not accept this name
            return false;
         }
         // Only file name characters are checked, because the name becomes one directory segment
         // under the profiles directory.
         if (FileUtils.ContainsInvalidFileNameChars(name))
         {
            // profile name condition not satisfied
            return false;
         }

         return true;
      }
      #endregion

      #region Name
      /// <summary>
      /// Gets or sets the name of the profile.
      /// </summary>
      public string Name { get; set; }
      #endregion



      #region Helpers
      /// <summary>
      /// Builds the <see cref="IStorageReference.ConnectionString" /> for a shared
      /// profile database.
      /// </summary>
      /// <returns>
      /// The file connection string for the profile database.
      /// </returns>
      public string GetSharedProfileDatabasePath()
      {
         // The path depends on the current Name; a null Name makes the cast in
         // GetProfileDatabasePath pass null into Path.Combine, which throws.
         return GetProfileDatabasePath(WorkspaceConfiguration.SharedDataPath, this.Name);
      }

      /// <summary>
      /// Builds the <see cref="IStorageReference.ConnectionString" /> for a user-specific
      /// profile database.
      /// </summary>
      /// <returns>
      /// The file connection string for the profile database.
      /// </returns>
      public string GetUserProfileDatabasePath()
      {
         return GetProfileDatabasePath(WorkspaceConfiguration.UserDataPath, this.Name);
      }

      /// <summary>
      /// Builds the profile database path as combination of 
      /// <paramref name="basePath"/> as first and <paramref name="profileName"/>
      /// as second operand and the appended extension.
      /// </summary>
      /// <param name="basePath">The first operand.</param>
      /// <param name="profileName">The second operand.</param>
      /// <returns>The full path and file name of the database to be used.
      /// </returns>
      static string GetProfileDatabasePath(object basePath, object profileName)
      {
         // Layout is base/profiles/name, e.g. base "C:\Data", directory "Profiles" and profile
         // "work" give "C:\Data\Profiles\work".
         var profilesPath = Path.Combine(
            (string)basePath, WorkspaceConfiguration.ProfilesDirectory, (string)profileName);
         // Creating the directory here means every caller of the path getters touches the file
         // system, not just computes a string.
         FileUtils.EnsureDirectoryExists(profilesPath);
         // The file name is always the default name with the configured extension, so each profile
         // is told apart by its directory only; with extension "db" the file is "default.db".
         return Path.Combine(profilesPath, Path.ChangeExtension(
            DefaultName, WorkspaceConfiguration.DatabaseFileExtension)
         );
      }
      #endregion
   }
}
