using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Alrinor.Sprout.Service.Contracts.Configuration
{
    /// <summary>
    /// One configured Azure Storage entry: the file share and its encrypted connection string.
    /// </summary>
    public class AzureStorageConfiguration : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the service name the entry is looked up by.
        /// </summary>
        [ConfigurationProperty(nameof(ServiceName), IsRequired = true, IsKey = true)]
        public string ServiceName
        {
            get => (string)this[nameof(ServiceName)];
            set => this[nameof(ServiceName)] = value;
        }

        /// <summary>
        /// Gets or sets the connection string, encrypted for this machine and Base64 encoded.
        /// </summary>
        [ConfigurationProperty(nameof(ConnectionString), IsRequired = true)]
        public string ConnectionString
        {
            get => (string)this[nameof(ConnectionString)];
            set => this[nameof(ConnectionString)] = value;
        }

        /// <summary>
        /// Gets or sets the name of the file share.
        /// </summary>
        [ConfigurationProperty(nameof(FileSharer), IsRequired = true)]
        public string FileSharer
        {
            get => (string)this[nameof(FileSharer)];
            set => this[nameof(FileSharer)] = value;
        }

        /// <summary>
        /// Gets the plain connection string.
        /// </summary>
        public string DecryptedConnectionString
        {
            get
            {
                var data = ProtectedData.Unprotect(Convert.FromBase64String(this.ConnectionString), null, DataProtectionScope.LocalMachine);
                return Encoding.UTF8.GetString(data);
            }
        }
    }
}
