namespace Alrinor.Sprout.Dom.Project
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    #endregion

    /// <summary>
    /// An endpoint to connect to.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(StorageReferenceMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class StorageReference : DomainObject, IStorageReference, IMetadataProvider, IEquatable<IStorageReference>, IEquatable<StorageReference>
    {
        #region Constants

        /// <summary>
        /// Name of the connection string attribute provider.
        /// </summary>
        public const String ConnectionStringKeyProvider = "Provider";

        /// <summary>
        /// Name of the connection string attribute Uri.
        /// </summary>
        public const String ConnectionStringKeyUri = "Uri";

        /// <summary>
        /// Name of the HyperStorage provider.
        /// </summary>
        public const String HyperStorageProvider = "Hyper";

        /// <summary>
        /// Name of the provider for local storage using the Sqlite database.
        /// </summary>
        public const String LocalStorageProvider = "SQLite";

        /// <summary>
        /// Scheme for uri based connection strings
        /// that use TCP to connect to a server.
        /// </summary>
        public const String NetworkUriScheme = "net.tcp";

        /// <summary>
        /// Name of the Thrift storage provider.
        /// </summary>
        public const String ThriftStorageProvider = "Thrift";

        #endregion

        #region Static Fields

        private static EqualsBuilder<StorageReference> EqualsBuilder;

        private static HashCodeBuilder<StorageReference> HashCodeBuilder;

        #endregion

        #region Fields

        [DataMember(Name = "cs")]
        private String connectionString;

        #endregion

        #region Static Methods

        /// <summary>
        /// Creates a new instance of the <see cref="StorageReference"/> class from
        /// a file or folder name.
        /// </summary>
        /// <param name="filename">
        /// Path to the database (file) or a directory containing the database.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="StorageReference"/> class.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The filename is <see langword="null"/>.
        /// </exception>
        public static StorageReference CreateFromFilename(String filename)
        {
            return CreateFromFilename(filename, null);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="StorageReference"/> class from a
        /// hostname of the server and the key of the storage provider.
        /// </summary>
        /// <param name="storageProvider">
        /// Name of the storage provider (see <see cref="HyperStorageProvider"/>,
        /// <see cref="ThriftStorageProvider"/>).
        /// </param>
        /// <param name="hostName">
        /// URI of server side database.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="StorageReference"/> class.
        /// </returns>
        /// <remarks>
        /// If the <paramref name="storageProvider"/> is equal to
        /// <see cref="HyperStorageProvider"/> hostname may also contain
        /// an optional port number, like "localhost:3099".
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// The storage provider or the hostname is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// The storage provider or the hostname is empty.
        /// </exception>
        public static StorageReference CreateFromHostname(String storageProvider, String hostName)
        {
            return CreateFromHostname(storageProvider, hostName, null);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="StorageReference"/> class from
        /// a server definition.
        /// </summary>
        /// <param name="serverDefinition">
        /// The server definition from a project file.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="StorageReference"/> class.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The server definition is <see langword="null"/>.
        /// </exception>
        public static StorageReference CreateFromServerDefinition(ServerDefinition serverDefinition)
        {
            if (serverDefinition == null)
            {
                throw new ArgumentNullException("serverDefinition");
            }

            return CreateFromHostname(serverDefinition.StorageProvider, serverDefinition.Hostname, null);
        }

        /// <summary>
        /// Extracts the local database path from the specified connection string.
        /// </summary>
        /// <param name="connectionString">
        /// The connection string.
        /// </param>
        /// <returns>
        /// The local database path, or the absolute URI if the URI is not a file.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The connection string is <see langword="null"/>.
        /// </exception>
        public static String ExtractLocalDatabasePath(String connectionString)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException("connectionString");
            }

            var dictionary = ExtractParamDictionary(connectionString);

            if (!dictionary.ContainsKey(ConnectionStringKeyUri))
            {
                throw new ArgumentException("The connection string does not contain a provider URI key.", "connectionString");
            }

            var uri = new Uri(dictionary[ConnectionStringKeyUri]);

            if (!uri.IsFile)
            {
                return uri.AbsoluteUri;
            }

            return uri.LocalPath;
        }

        /// <summary>
        /// Extracts the connection string param dictionary from specified connection string.
        /// </summary>
        /// <param name="connectionString">
        /// The connection string.
        /// </param>
        /// <returns>
        /// The <see cref="IDictionary{TKey,TValue}"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The connection string is <see langword="null"/>.
        /// </exception>
        public static IDictionary<String, String> ExtractParamDictionary(String connectionString)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException("connectionString");
            }

            return connectionString
                .Split(';')
                .Select(p => p.Split(new char[] { '=' }, 2))
                .Where(kv => kv.Length == 2)
                .ToDictionary(kv => kv[0], kv => kv[1].Trim('"'), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replaces the provider in the specified connection string.
        /// </summary>
        /// <param name="connectionString">
        /// The connection string.
        /// </param>
        /// <param name="provider">
        /// The new provider as a string.
        /// </param>
        /// <returns>
        /// The new connection string with the specified provider.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The connection string is <see langword="null"/>.
        /// </exception>
        public static String ReplaceProvider(String connectionString, String provider)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException("connectionString");
            }

            var dictionary = ExtractParamDictionary(connectionString);

            if (!dictionary.ContainsKey(ConnectionStringKeyProvider))
            {
                throw new ArgumentException("The connection string does not contain a provider key.", "connectionString");
            }

            var oldProvider = dictionary[ConnectionStringKeyProvider];

            if (string.Equals(provider, oldProvider))
            {
                return connectionString;
            }

            var quotedOldProvider = ConnectionStringKeyProvider + "=\"" + oldProvider + "\"";

            if (connectionString.Contains(quotedOldProvider))
            {
                return connectionString.Replace(quotedOldProvider, ConnectionStringKeyProvider + "=\"" + provider + "\"");
            }

            return connectionString.Replace(ConnectionStringKeyProvider + "=" + oldProvider, ConnectionStringKeyProvider + "=" +provider);
        }

        private static StorageReference CreateFromFilename(String filename, String storageProviderOptions)
        {
            var result = new StorageReference();
            result.ConnectionString = CreateLocalConnectionString(filename, storageProviderOptions);
            return result;
        }

        private static StorageReference CreateFromHostname(String storageProvider, String hostName, String storageProviderOptions)
        {
            var result = new StorageReference();
            result.ConnectionString = CreateServerConnectionString(storageProvider, hostName, storageProviderOptions);
            return result;
        }

        private static String CreateLocalConnectionString(String databasePath, String storageProviderOptions)
        {
            if (String.IsNullOrEmpty(databasePath))
            {
                throw new ArgumentNullException("databasePath");
            }

            var fileUri = new Uri(databasePath);

            return String.Format(
                CultureInfo.InvariantCulture,
                "{0}=\"{1}\";{2}=\"{3}{4}\"",
                StorageReference.ConnectionStringKeyProvider,
                StorageReference.LocalStorageProvider,
                StorageReference.ConnectionStringKeyUri,
                fileUri,
                storageProviderOptions ?? String.Empty);
        }

        private static String CreateServerConnectionString(String storageProvider, String hostName, String storageProviderOptions)
        {
            if (String.IsNullOrEmpty(storageProvider))
            {
                throw new ArgumentNullException("storageProvider");
            }

            if (String.IsNullOrEmpty(hostName))
            {
                throw new ArgumentNullException("hostName");
            }

            Uri serverUri = new Uri(NetworkUriScheme + "://" + hostName);

            var uriStr = String.Format(
            CultureInfo.InvariantCulture,
            "{0}=\"{1}\";{2}=\"{3}:{4}{5}\"",
            ConnectionStringKeyProvider,
            storageProvider,
            ConnectionStringKeyUri,
            serverUri.Host,
            serverUri.Port,
            storageProviderOptions ?? String.Empty);

            return uriStr;
        }

        #endregion

        #region Constructors and Destructors

        static StorageReference()
        {
            EqualsBuilder = new EqualsBuilder<StorageReference>()
                .Include(x => x.ConnectionString)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<StorageReference>()
                .Include(x => x.ConnectionString)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageReference"/> class.
        /// </summary>
        public StorageReference()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">
        /// Model to clone.
        /// </param>
        public StorageReference(StorageReference other)
        {
            CloneFrom(other);
        }

        #endregion

        #region Properties

        /// <summary>
        /// ADO-connection string to a database.
        /// </summary>
        public String ConnectionString
        {
            get
            {
                return connectionString;
            }

            set
            {
                ThrowIfReadOnly();
                connectionString = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks whether this and another instance of <see cref="StorageReference"/> are equal.
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// True if instances are equal.
        /// </returns>
        public bool Equals(StorageReference other)
        {
            if (other == null || GetType() != other.GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks whether this and another instance of <see cref="StorageReference"/> are equal.
        /// </summary>
        /// <param name="obj">
        /// The other instance.
        /// </param>
        /// <returns>
        /// True if instances are equal.
        /// </returns>
        public override bool Equals(Object obj)
        {
            return this.Equals(obj as StorageReference);
        }

        /// <summary>
        /// Checks whether this and another object of <see cref="IStorageReference"/> are equal
        /// in <see cref="StorageReferenceMetadata"/>.
        /// </summary>
        /// <param name="other">
        /// The other instance.
        /// </param>
        /// <returns>
        /// True if objects are equal in <see cref="StorageReferenceMetadata"/>.
        /// </returns>
        public bool Equals(IStorageReference other)
        {
            return StorageReferenceMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hash code for the instance.
        /// </summary>
        /// <returns>
        /// The hash code for the instance.
        /// </returns>
        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this instance read only.
        /// </summary>
        /// <returns>
        /// This instance.
        /// </returns>
        public StorageReference AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns the same instance.
        /// </summary>
        /// <returns>
        /// This instance.
        /// </returns>
        public StorageReference AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates writable <see cref="StorageReference"/> instance.
        /// </summary>
        /// <returns>
        /// Writable <see cref="StorageReference"/> instance.
        /// </returns>
        public StorageReference CreateWritableClone()
        {
            var result = new StorageReference(this);
            return result;
        }

        #endregion
    }
}
