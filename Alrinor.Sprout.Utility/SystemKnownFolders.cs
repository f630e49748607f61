using System;
using System.IO;

namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Paths of the user's well-known folders.
    /// </summary>
    public static class SystemKnownFolders
    {
        public enum KnownFolder
        {
            Documents,
            Downloads,
            LocalApplicationData
        }

        /// <summary>
        /// The Downloads folder has no <see cref="Environment.SpecialFolder"/>; it is the one under the user profile.
        /// </summary>
        public static string GetPath(KnownFolder knownFolder)
        {
            switch (knownFolder)
            {
                case KnownFolder.Documents:
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                case KnownFolder.Downloads:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                case KnownFolder.LocalApplicationData:
                    return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                default:
                    throw new ArgumentOutOfRangeException(nameof(knownFolder));
            }
        }
    }
}
