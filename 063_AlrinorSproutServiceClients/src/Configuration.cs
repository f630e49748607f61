/*
 * Reads service credentials from this assembly's own configuration file. Open loads its connection
 * strings section, ConnectionStringCredentials maps each entry by name, and Credential parses the
 * User and Password keys of one connection string.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;

namespace Alrinor.Sprout.Service.Clients
{
    /// <summary>
    /// The client credentials of the services, read from the connection strings ("User=...;Password=...") of
    /// this assembly's configuration file.
    /// </summary>
    internal sealed class Configuration
    {
        private Configuration(ConnectionStringsSection section)
        {
            ConnectionStrings = new ConnectionStringCredentials(section);
        }

        public ConnectionStringCredentials ConnectionStrings { get; }

        public static Configuration Open() =>
            new Configuration(ConfigurationManager.OpenExeConfiguration(typeof(Configuration).Assembly.Location).ConnectionStrings);

        internal sealed class ConnectionStringCredentials
        {
            public ConnectionStringCredentials(ConnectionStringsSection section)
            {
                // Every entry of the section is parsed, whatever its keys, and is looked up by the
                // entry's name.
                ConnectionStrings = section.ConnectionStrings.Cast<ConnectionStringSettings>().ToDictionary(c => c.Name, c => new Credential(c.ConnectionString));
            }

            public IDictionary<string, Credential> ConnectionStrings { get; }
        }

        internal sealed class Credential
        {
            public Credential(string connectionString)
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                // The builder's keys are case-insensitive, so "user=a;password=b" also works; a
                // missing key leaves null, and a malformed string throws while being parsed.
                User = builder.TryGetValue("User", out object user) ? (string)user : null;
                Password = builder.TryGetValue("Password", out object password) ? (string)password : null;
            }

            public string User { get; }

            public string Password { get; }
        }
    }
}
