using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// StorageReference object extension methods
    /// </summary>
    public static class StorageReferenceExtensions
    {
        #region Methods

        /// <summary>
        /// Returns the hostname information form the storage reference
        /// </summary>
        /// <param name="storageReference">The storage object to extract the hostname information from.</param>
        /// <returns>Returns the hostname of the storage src or an empty string in case of a local host source</returns>
        public static string Hostname(this IStorageReference storageReference)
        {
            string hostname;

            // Any false result from TryGetHostname maps to an empty string, so callers cannot tell
            // a local source from a missing data source entry.
            if (storageReference == null)
                throw new ArgumentNullException(nameof(storageReference));
            else if (!storageReference.TryGetHostname(out hostname))
                return string.Empty;
            else
                return hostname;
        }

        /// <summary>
        /// Determines whether the storage object is a local source or not.
        /// </summary>
        /// <param name="storageReference">The storage src to check.</param>
        /// <returns><c>True</c> in case the storage src is connected to a local store; otherwise <c>false</c></returns>
        /// <exception cref="ArgumentNullException"><paramref name="storageReference"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">The connection string is malformed and therefore cannot be attached</exception>
        public static bool IsLocal(this IStorageReference storageReference)
        {
            IDictionary<string, string> paramsDictionary;

            if (storageReference == null)
                throw new ArgumentNullException(nameof(storageReference));

            // Throws ArgumentException when the parameters have no data source entry, so a missing
            // entry is never reported as remote.
            paramsDictionary = StorageReference.ExtractParamDictionary(storageReference.ConnectionString);

            // The data source must parse as an absolute URI; the Uri constructor throws
            // UriFormatException otherwise. A file URI counts as local; any other scheme counts as
            // not local.
            if (!paramsDictionary.ContainsKey(StorageReference.ConnectionStringKeyUri))
                throw new ArgumentException(Properties.Resources.EXC_Connection_Malformed, nameof(storageReference));
            else
                return new Uri(paramsDictionary[StorageReference.ConnectionStringKeyUri]).IsFile;
        }

        /// <summary>
        /// Gets the full path to the local database for local projects
        /// </summary>
        /// <param name="storageReference">The storage src to analyze</param>
        /// <returns>The full path to database</returns>
        /// <exception cref="ArgumentNullException"><paramref name="storageReference"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">The connection string is not recognized as a local one</exception>
        public static string LocalDatabasePath(this IStorageReference storageReference)
        {
            if (storageReference is null)
                throw new ArgumentNullException(nameof(storageReference));

            // Parsing of the connection string, and any failure for a non-local one, is left to
            // ExtractLocalDatabasePath.
            return StorageReference.ExtractLocalDatabasePath(storageReference.ConnectionString);
        }

        /// <summary>
        /// Determines whether a given storage src refers to a remote source and extract the hostname from it in case of success.
        /// </summary>
        /// <param name="storageReference">The storage src to check</param>
        /// <param name="hostName">The name of the remote host of the storage src or <value>string.Emtpy</value> in case of a local host</param>
        /// <returns><c>true</c> if the connection refers to a remote source. <c>false</c> if the connection refers to a local source</returns>
        public static bool TryGetHostname(this IStorageReference storageReference, out string hostName)
        {
            IDictionary<string, string> paramsDictionary;

            if (storageReference == null)
                throw new ArgumentNullException(nameof(storageReference));

            paramsDictionary = StorageReference.ExtractParamDictionary(storageReference.ConnectionString);

            // With no data source entry the out value is still set to empty, so callers can read
            // it after a false result.
            if (!paramsDictionary.ContainsKey(StorageReference.ConnectionStringKeyUri))
            {
                hostName = string.Empty;
                return false;
            }

            // The Uri constructor throws on a data source that is not an absolute URI. This method
            // does not catch that exception.
            Uri uri = new Uri(paramsDictionary[StorageReference.ConnectionStringKeyUri]);

            // Only a data source whose scheme matches LOCALFILE_DATABASE (compared
            // case-insensitively) goes on to host extraction. Every other scheme yields an empty
            // host name and false.
            if (!string.Equals(uri.Scheme, StorageReference.NetworkUriScheme, StringComparison.OrdinalIgnoreCase))
            {
                hostName = string.Empty;
                return false;
            }

            hostName = uri.Host;
            // A matching URI with no host part, as a plain file path gives, returns false with an
            // empty host name. True requires a non-empty host.
            return !string.IsNullOrEmpty(hostName);
        }

        #endregion Methods
    }
}
