/*
 * Creates a uniquely named PostgreSQL schema and builds the business center tables in it through a
 * context provider bound to that schema. Dispose drops the schema together with all its tables.
 */
using System;
using Alrinor.Spider.BusinessCenter.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using Npgsql;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Tests
{
    /// <summary>
    /// A fresh schema with the business center tables on the PostgreSQL server that
    /// SBC_TEST_CONNECTION names (default: the local "reporting" database); dropped afterwards.
    /// </summary>
    public sealed class SbcDatabase : IDisposable
    {
        private readonly string _baseConnectionString =
            Environment.GetEnvironmentVariable("SBC_TEST_CONNECTION")
            ?? "Host=127.0.0.1;Database=reporting;Username=reporting;Password=reporting";
        /// <summary>
        /// The Guid in N format gives 32 hex digits without hyphens, so each instance gets its own
        /// schema name that is a valid identifier.
        /// </summary>
        private readonly string _schema = "sbc_" + Guid.NewGuid().ToString("N");

        public SbcDatabase()
        {
            Execute($"CREATE SCHEMA {_schema}");
            // SearchPath makes unqualified table names resolve to the new schema.
            Provider = new SbcDbContextProvider(new NpgsqlConnectionStringBuilder(_baseConnectionString) { SearchPath = _schema }.ConnectionString);
            using var context = Provider.OpenContext(false, true);
            // CreateTables makes the tables inside the existing database without trying to create
            // the database itself.
            context.GetService<IRelationalDatabaseCreator>().CreateTables();
        }

        public SbcDbContextProvider Provider { get; }

        public void Dispose() => Execute($"DROP SCHEMA {_schema} CASCADE");

        private void Execute(string sql)
        {
            // Uses the base connection string without the search path, and opens a new connection
            // for each statement.
            using var connection = new NpgsqlConnection(_baseConnectionString);
            connection.Open();
            using var command = new NpgsqlCommand(sql, connection);
            command.ExecuteNonQuery();
        }
    }
}
