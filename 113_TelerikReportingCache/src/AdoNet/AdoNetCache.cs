/*
 * Stores byte arrays in a database table named session_state through an IDataCommandProvider. Each
 * row is keyed by a session key fixed at construction plus a resource key passed to each call. The
 * constructor asks the provider for its schema once and builds all six SQL texts up front, so
 * every later call only pairs a stored text with fresh parameter values and hands it to the
 * provider. Reads go through ExecuteQuery and writes go through ExecuteCommand. SetValue runs a
 * search first to choose between update and insert, and a null value deletes the row instead.
 * Clear and Dispose remove every row of the session.
 */
using System;
using Telerik.Reporting.Cache.Interfaces;

namespace Telerik.Reporting.Cache.AdoNet
{
    [Serializable]
    class AdoNetCache : ICache, IDisposable
    {
        /// <summary>
        /// Supplies the schema at construction and runs every query and command afterwards;
        /// ResolveCommands calls it directly, so a null provider fails in the constructor.
        /// </summary>
        IDataCommandProvider dataProvider;
        /// <summary>
        /// Bound as session_id in every command, so an instance only reads, writes and clears rows
        /// of its own session.
        /// </summary>
        string sessionKey;
        /// <summary>
        /// SQL texts built once by the Resolve methods; each Create method wraps one of them in a
        /// new DataCommandInfo with that call's values.
        /// </summary>
        string searchText;
        string selectText;
        string insertText;
        string updateText;
        string deleteText;
        string clearText;

        public AdoNetCache(string sessionKey, IDataCommandProvider dataProvider)
        {
            this.sessionKey = sessionKey;
            this.dataProvider = dataProvider;

            // Runs after both fields are assigned, because resolving the schema and building the
            // texts need the provider.
            this.ResolveCommands();
        }

        /// <summary>
        /// Uses the search text, which selects only resource_id, so existence is checked without
        /// fetching the stored bytes; any row count above zero means present.
        /// </summary>
        public bool HasValue(String key)
        {
            DataCommandInfo command = this.CreateSearch(key);
            DataRecordCollection records = dataProvider.ExecuteQuery(command);
            return records.Count > 0;
        }

        public byte[] GetValue(String key)
        {
            DataCommandInfo command = this.CreateSelect(key);
            DataRecordCollection records = dataProvider.ExecuteQuery(command);
            if (records.Count > 0)
            {
                DataRecordInfo record = records[0];
                // Takes the resource_data column of the first row; the cast needs the provider to
                // return that column as a byte array.
                return (byte[])record["resource_data"];
            }

            // A key with no row yields null, the same value SetValue takes as a request to delete.
            return null;
        }

        public void SetValue(String key, byte[] value)
        {
            // For example, the first SetValue("a", bytes) finds no row for this session and "a"
            // and inserts all four columns; a second call for "a" finds the row and updates only
            // modified_date and resource_data.
            if (value != null)
            {
                DataCommandInfo search = this.CreateSearch(key);
                DataRecordCollection records = dataProvider.ExecuteQuery(search);
                if (records.Count > 0)
                {
                    DataCommandInfo update = this.CreateUpdate(key, value);
                    dataProvider.ExecuteCommand(update);
                }
                else
                {
                    DataCommandInfo insert = this.CreateInsert(key, value);
                    dataProvider.ExecuteCommand(insert);
                }
            }
            else
            {
                // A null value removes the row for this session and key rather than storing an
                // empty entry.
                DataCommandInfo delete = this.CreateDelete(key);
                dataProvider.ExecuteCommand(delete);
            }
        }

        public void Clear()
        {
            DataCommandInfo command = this.CreateClear();
            dataProvider.ExecuteCommand(command);
        }

        /// <summary>
        /// Disposing deletes all of this session's rows; the provider itself is left as it is.
        /// </summary>
        public void Dispose()
        {
            this.Clear();
        }

        /// <summary>
        /// The schema is resolved once and passed to all six builders, so every text uses the same
        /// ParameterMarkerPattern.
        /// </summary>
        private void ResolveCommands()
        {
            DataSchemaInfo schema = dataProvider.ResolveSchema();

            this.ResolveSearch(schema);
            this.ResolveSelect(schema);
            this.ResolveInsert(schema);
            this.ResolveUpdate(schema);
            this.ResolveDelete(schema);
            this.ResolveClear(schema);
        }

        private void ResolveSearch(DataSchemaInfo dataSchema)
        {
            // Search returns only resource_id for the row matching both session_id and
            // resource_id.
            SelectCommandBuilder builder = new SelectCommandBuilder("session_state", dataSchema);
            builder.Columns.Add("resource_id");

            builder.Filters.Add("session_id");
            builder.Filters.Add("resource_id");

            // Each column is given one mapping per marker form; the builders pick one with
            // Mappings.Match against the schema's ParameterMarkerPattern, so only the fitting form
            // reaches the SQL.
            builder.Mappings.Add("session_id", "@session_id");
            builder.Mappings.Add("session_id", ":session_id");
            builder.Mappings.Add("session_id", "?session_id");
            builder.Mappings.Add("session_id", "?");
            builder.Mappings.Add("resource_id", "@resource_id");
            builder.Mappings.Add("resource_id", ":resource_id");
            builder.Mappings.Add("resource_id", "?resource_id");
            builder.Mappings.Add("resource_id", "?");

            this.searchText = builder.CreateCommand();
        }

        private void ResolveSelect(DataSchemaInfo dataSchema)
        {
            SelectCommandBuilder builder = new SelectCommandBuilder("session_state", dataSchema);
            // Select fetches resource_data, the column GetValue reads from the first record.
            builder.Columns.Add("resource_data");

            builder.Filters.Add("session_id");
            builder.Filters.Add("resource_id");

            builder.Mappings.Add("session_id", "@session_id");
            builder.Mappings.Add("session_id", ":session_id");
            builder.Mappings.Add("session_id", "?session_id");
            builder.Mappings.Add("session_id", "?");
            builder.Mappings.Add("resource_id", "@resource_id");
            builder.Mappings.Add("resource_id", ":resource_id");
            builder.Mappings.Add("resource_id", "?resource_id");
            builder.Mappings.Add("resource_id", "?");

            this.selectText = builder.CreateCommand();
        }

        private void ResolveInsert(DataSchemaInfo dataSchema)
        {
            InsertCommandBuilder builder = new InsertCommandBuilder("session_state", dataSchema);
            // Four columns in this order; InsertCommandBuilder writes the values list in the same
            // order, and CreateInsert adds parameters in that order too.
            builder.Columns.Add("session_id");
            builder.Columns.Add("resource_id");
            builder.Columns.Add("modified_date");
            builder.Columns.Add("resource_data");

            builder.Mappings.Add("session_id", "@session_id");
            builder.Mappings.Add("session_id", ":session_id");
            builder.Mappings.Add("session_id", "?session_id");
            builder.Mappings.Add("session_id", "?");
            builder.Mappings.Add("resource_id", "@resource_id");
            builder.Mappings.Add("resource_id", ":resource_id");
            builder.Mappings.Add("resource_id", "?resource_id");
            builder.Mappings.Add("resource_id", "?");
            builder.Mappings.Add("modified_date", "@modified_date");
            builder.Mappings.Add("modified_date", ":modified_date");
            builder.Mappings.Add("modified_date", "?modified_date");
            builder.Mappings.Add("modified_date", "?");
            builder.Mappings.Add("resource_data", "@resource_data");
            builder.Mappings.Add("resource_data", ":resource_data");
            builder.Mappings.Add("resource_data", "?resource_data");
            builder.Mappings.Add("resource_data", "?");

            this.insertText = builder.CreateCommand();
        }

        private void ResolveUpdate(DataSchemaInfo dataSchema)
        {
            // Update rewrites only modified_date and resource_data; session_id and resource_id
            // stay as filters that pick the row.
            UpdateCommandBuilder builder = new UpdateCommandBuilder("session_state", dataSchema);
            builder.Columns.Add("modified_date");
            builder.Columns.Add("resource_data");

            builder.Filters.Add("session_id");
            builder.Filters.Add("resource_id");

            builder.Mappings.Add("modified_date", "@modified_date");
            builder.Mappings.Add("modified_date", ":modified_date");
            builder.Mappings.Add("modified_date", "?modified_date");
            builder.Mappings.Add("modified_date", "?");
            builder.Mappings.Add("resource_data", "@resource_data");
            builder.Mappings.Add("resource_data", ":resource_data");
            builder.Mappings.Add("resource_data", "?resource_data");
            builder.Mappings.Add("resource_data", "?");
            builder.Mappings.Add("session_id", "@session_id");
            builder.Mappings.Add("session_id", ":session_id");
            builder.Mappings.Add("session_id", "?session_id");
            builder.Mappings.Add("session_id", "?");
            builder.Mappings.Add("resource_id", "@resource_id");
            builder.Mappings.Add("resource_id", ":resource_id");
            builder.Mappings.Add("resource_id", "?resource_id");
            builder.Mappings.Add("resource_id", "?");

            this.updateText = builder.CreateCommand();
        }

        private void ResolveDelete(DataSchemaInfo dataSchema)
        {
            // Deletes the single row of this session and resource.
            DeleteCommandBuilder builder = new DeleteCommandBuilder("session_state", dataSchema);

            builder.Filters.Add("session_id");
            builder.Filters.Add("resource_id");

            builder.Mappings.Add("session_id", "@session_id");
            builder.Mappings.Add("session_id", ":session_id");
            builder.Mappings.Add("session_id", "?session_id");
            builder.Mappings.Add("session_id", "?");
            builder.Mappings.Add("resource_id", "@resource_id");
            builder.Mappings.Add("resource_id", ":resource_id");
            builder.Mappings.Add("resource_id", "?resource_id");
            builder.Mappings.Add("resource_id", "?");

            this.deleteText = builder.CreateCommand();
        }

        private void ResolveClear(DataSchemaInfo dataSchema)
        {
            // Filtered by session_id alone, so one call removes every resource of this session and
            // leaves other sessions untouched.
            DeleteCommandBuilder builder = new DeleteCommandBuilder("session_state", dataSchema);

            builder.Filters.Add("session_id");

            builder.Mappings.Add("session_id", "@session_id");
            builder.Mappings.Add("session_id", ":session_id");
            builder.Mappings.Add("session_id", "?session_id");
            builder.Mappings.Add("session_id", "?");

            this.clearText = builder.CreateCommand();
        }

        private DataCommandInfo CreateSearch(string key)
        {
            // Search and select take the same two parameters, session_id then resource_id,
            // matching their filter order.
            DataCommandInfo command = new DataCommandInfo(this.searchText);

            command.Parameters.Add("session_id", this.sessionKey);
            command.Parameters.Add("resource_id", key);

            return command;
        }

        private DataCommandInfo CreateSelect(string key)
        {
            DataCommandInfo command = new DataCommandInfo(this.selectText);

            command.Parameters.Add("session_id", this.sessionKey);
            command.Parameters.Add("resource_id", key);

            return command;
        }

        private DataCommandInfo CreateInsert(string key, byte[] value)
        {
            DataCommandInfo command = new DataCommandInfo(this.insertText);

            command.Parameters.Add("session_id", this.sessionKey);
            command.Parameters.Add("resource_id", key);
            // The timestamp is taken in local time when the command is built.
            command.Parameters.Add("modified_date", DateTime.Now);
            command.Parameters.Add("resource_data", value);

            return command;
        }

        private DataCommandInfo CreateUpdate(string key, byte[] value)
        {
            DataCommandInfo command = new DataCommandInfo(this.updateText);

            // Parameters are added set columns first, then filters, the same order the update text
            // uses, which keeps them aligned with the markers if the provider binds by position.
            command.Parameters.Add("modified_date", DateTime.Now);
            command.Parameters.Add("resource_data", value);
            command.Parameters.Add("session_id", this.sessionKey);
            command.Parameters.Add("resource_id", key);

            return command;
        }

        private DataCommandInfo CreateDelete(string key)
        {
            DataCommandInfo command = new DataCommandInfo(this.deleteText);

            command.Parameters.Add("session_id", this.sessionKey);
            command.Parameters.Add("resource_id", key);

            return command;
        }

        private DataCommandInfo CreateClear()
        {
            DataCommandInfo command = new DataCommandInfo(this.clearText);

            // Only session_id is bound, matching the single filter of the clear text.
            command.Parameters.Add("session_id", this.sessionKey);

            return command;
        }
    }
}
