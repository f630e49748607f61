/*
 * Opens contexts and raw connections on one PostgreSQL database, sharing a single options object
 * built once from the connection string.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Alrinor.Spider.BusinessCenter.Infrastructure
{
    /// <summary>
    /// Opens contexts and connections on the PostgreSQL database named by the connection string.
    /// </summary>
    public sealed class SbcDbContextProvider : ISbcDbContextProvider
    {
        private readonly DbContextOptions<SbcDbContext> _options;
        private readonly string _connectionString;

        public SbcDbContextProvider(string connectionString)
        {
            _connectionString = connectionString;
            _options = new DbContextOptionsBuilder<SbcDbContext>().UseNpgsql(connectionString).Options;
        }

        /// <summary>
        /// A read-only context tracks nothing it reads.
        /// </summary>
        public SbcDbContext OpenContext(bool readOnly, bool autoDetectChangesEnabled)
        {
            var context = new SbcDbContext(_options);
            context.ChangeTracker.QueryTrackingBehavior = readOnly ? QueryTrackingBehavior.NoTracking : QueryTrackingBehavior.TrackAll;
            // With this off, edits to tracked entities are saved only if the caller marks them or
            // calls DetectChanges first.
            context.ChangeTracker.AutoDetectChangesEnabled = autoDetectChangesEnabled;
            return context;
        }

        public DbConnection OpenSqlConnection()
        {
            // The connection is returned open; the caller owns it and must dispose it.
            var connection = new NpgsqlConnection(_connectionString);
            connection.Open();
            return connection;
        }
    }
}
