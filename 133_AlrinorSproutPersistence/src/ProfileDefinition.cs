using System;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.RoleConfigModel;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Defines a profile as a named location in the file-system where persistent data will be stored.
    /// </summary>
    public sealed class ProfileDefinition
    {
        /// <summary>
        /// The name for the default profile folder
        /// </summary>
        public const string DefaultName = "default";
        // The default profile.
        private static readonly ProfileDefinition defaultProfile;
        // Location of the shared data database.
        private static readonly string defaultRoleConfigPath;
        // Name of this profile.
        private string name;

        /// <summary>
        /// Initializes a new instance of <see cref="ProfileDefinition"/> class.
        /// </summary>
        /// <param name="name">
        /// The name of this profile.
        /// </param>
        public ProfileDefinition(string name)
        {
            // A name that fails validation is rejected here, so every constructed profile has a
            // name usable as a single folder name.
            if (!IsValidProfileName(name))
            {
                throw new ArgumentException(
                    RM.GetString("Persistence", 430) +
                    RM.GetFormattedString("Persistence", 431, name, Environment.NewLine),
                    "name");
            }

            // The public setter skips validation, so names assigned later are not re-checked
            // against IsValidProfileName.
            Name = name;
        }

        /// <summary>
        /// Gets the default profile.
        /// </summary>
        public static ProfileDefinition Default
        {
            get { return defaultProfile; }
        }

        /// <summary>
        /// Gets the name of this profile.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Checks if a profile name supplied is valid
        /// </summary>
        /// <param name="name">Profile name.</param>
        /// <returns>True if profile name is valid; false otherwise.</returns>
        public static bool IsValidProfileName(string name)
        {
            // Need to allow space profile but not empty profile names
            if (string.IsNullOrEmpty(name))
            {
                // Null and empty names are rejected. A name made only of spaces also fails,
                // because it starts with a space.
                return false;
            }

            // Disallow spaces at the beginning and at the end
            if ((name[0] == ' ') ||
                (name[name.Length - 1] == ' '))
            {
                // Leading or trailing spaces are rejected, so "my profile" passes but " my
                // profile" does not.
                return false;
            }

            // This uses the platform's file-name rules rather than a fixed list, because the name
            // becomes a folder name in the user database path.
            char[] invalidChars = Path.GetInvalidFileNameChars();

            // Any single invalid character, such as a path separator, makes the whole name
            // invalid.
            int index = name.IndexOfAny(invalidChars);
            return (index == -1);
        }

        /// <summary>
        /// Gets the path to the shared profile database.
        /// </summary>
        /// <returns>The path to the shared database.</returns>
        public string GetSharedProfileDatabasePath()
        {
            return defaultRoleConfigPath;
        }

        /// <summary>
        /// Gets the path to the user profile database.
        /// </summary>
        /// <returns>The path to the user database.</returns>
        public string GetUserProfileDatabasePath()
        {
            // The parent folder is ROAMING folder
            DirectoryInfo rootFolder = Directory.GetParent(defaultRoleConfigPath);
            // The user database sits in a folder named after the profile, next to the shared
            // database's folder. For example, with a parent "C:\Root" and profile "alice", the
            // result is "C:\Root\alice\<LocalDbFileName>.<DbExtension>".
            string userRoleConfigPath =
                string.Format("{0}{1}{2}{3}{4}.{5}",
                              rootFolder.FullName,
                              Path.DirectorySeparatorChar,
                              this.Name,
                              Path.DirectorySeparatorChar,
                              AlrinorUtil.RoleConfigAccess.LocalDbFileName,
                              AlrinorUtil.RoleConfigAccess.DbExtension);

            return userRoleConfigPath;
        }
    }
}
