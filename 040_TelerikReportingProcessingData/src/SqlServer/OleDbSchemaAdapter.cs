/*
 * Reads database structure from OLE DB schema rowsets and wraps each row in small metadata
 * objects. Schemas lead to tables and views, and those lead to columns, primary keys and foreign
 * keys, each fetched only when the property is read. A subclass supplies the connection, which is
 * opened on the first query and shared by all later ones until Dispose. Foreign keys are read once
 * for all tables and then filtered per table through a separate view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Telerik.Reporting.Processing.Data.SqlServer
{
    internal abstract class OleDbSchemaAdapter : IDisposable
    {
        /// <summary>
        /// Goes through the virtual overload, so subclasses can add their own cleanup by overriding
        /// it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A using statement accepts a null field. The current connection is captured, the
                // field is cleared, and the captured connection is disposed when the block ends,
                // so a later query opens a new one.
                using (connection)
                    connection = null;
            }
        }

        #region schema structure queries

        /// <summary>
        /// This is the only query open to subclasses; tables, columns and keys are reached through
        /// the metadata objects it returns.
        /// </summary>
        protected IEnumerable<SchemaMetadata> GetSchemas()
        {
            return ProjectView(GetSchemasView(), drv => new SchemaMetadata(this, drv));
        }

        IEnumerable<TableMetadata> GetTables(string catalog, string schema)
        {
            return ProjectView(GetTablesView(catalog, schema), drv => new TableMetadata(this, drv));
        }

        IEnumerable<TableMetadata> GetViews(string catalog, string schema)
        {
            return ProjectView(GetViewsView(catalog, schema), drv => new TableMetadata(this, drv));
        }

        IEnumerable<ColumnMetadata> GetColumns(string catalog, string schema, string table)
        {
            return ProjectView(GetColumnsView(catalog, schema, table), drv => new ColumnMetadata(drv));
        }

        IEnumerable<PrimaryKeyConstraintMetadata> GetPrimaryKeys(string catalog, string schema, string table)
        {
            return ProjectView(GetPrimaryKeysView(catalog, schema, table), drv => new PrimaryKeyConstraintMetadata(drv));
        }

        IEnumerable<ForeignKeyConstraintMetadata> GetForeignKeys(string catalog, string schema, string table)
        {
            return ProjectView(GetForeignKeysView(catalog, schema, table), drv => new ForeignKeyConstraintMetadata(drv));
        }

        /// <summary>
        /// Null restrictions return all schemas.
        /// </summary>
        DataView GetSchemasView()
        {
            return GetSchemaView(OleDbSchemaGuid.Schemata, null);
        }

        DataView GetTablesView(string catalog, string schema)
        {
            // The OLE DB TABLES restrictions are catalog, schema, table name and table type; null
            // leaves one open, so this returns every base table in the schema.
            return GetSchemaView(
                OleDbSchemaGuid.Tables,
                new object[]
                    {
                        catalog,
                        schema,
                        null,
                        "TABLE"
                    });
        }

        DataView GetViewsView(string catalog, string schema)
        {
            // Uses the same restrictions as for tables, except that the type is "VIEW".
            return GetSchemaView(
                OleDbSchemaGuid.Tables,
                new object[]
                    {
                        catalog,
                        schema,
                        null,
                        "VIEW"
                    });
        }

        DataView GetColumnsView(string catalog, string schema, string table)
        {
            // Sorted by column name, so columns come out in alphabetical order rather than in
            // provider order.
            DataView result = GetSchemaView(OleDbSchemaGuid.Columns, new[] { catalog, schema, table });

            result.Sort = COLUMN_NAME;

            return result;
        }

        DataView GetPrimaryKeysView(string catalog, string schema, string table)
        {
            // Rows come in the order the provider returns them, one row for each key column.
            return GetSchemaView(OleDbSchemaGuid.Primary_Keys, new[] { catalog, schema, table });
        }

        DataView GetForeignKeysView(string catalog, string schema, string table)
        {
            // The filter keeps rows where the table is on either side of the key. For example, a
            // key from Orders to Customers appears for both Orders and Customers.
            var result = new DataView(GetForeignKeysView().Table);
            // Each call gets its own view over the cached table, so a result keeps its own filter
            // and sort even though ProjectView enumerates lazily.
            result.RowFilter = string.Format(
                "(PK_TABLE_CATALOG = '{0}' AND PK_TABLE_SCHEMA = '{1}' AND PK_TABLE_NAME = '{2}') OR (FK_TABLE_CATALOG = '{0}' AND FK_TABLE_SCHEMA = '{1}' AND FK_TABLE_NAME = '{2}')",
                EscapeFilterValue(catalog),
                EscapeFilterValue(schema),
                EscapeFilterValue(table));
            // Sorting by key name keeps the rows of a multi-column key next to each other.
            result.Sort = FK_NAME;
            return result;
        }

        /// <summary>
        /// Doubles single quotes so that a name like Order's stays inside its quoted filter
        /// literal. Null stays null, and String.Format writes it as empty text.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        DataView GetForeignKeysView()
        {
            // The rowset is read once per adapter; Dispose does not clear it, so later calls reuse
            // the rows from the first read.
            if (foreignKeysView == null)
                foreignKeysView = GetSchemaView(OleDbSchemaGuid.Foreign_Keys, null);
            return foreignKeysView;
        }

        #endregion

        DataView GetSchemaView(Guid schemaGuid, object[] restrictions)
        {
            // Every call except the foreign key query reads the rowset from the database again.
            return GetSchema(schemaGuid, restrictions).DefaultView;
        }

        DataTable GetSchema(Guid schemaGuid, object[] restrictions)
        {
            return GetConnection().GetOleDbSchemaTable(schemaGuid, restrictions);
        }

        /// <summary>
        /// Creates and opens the connection on the first schema query and returns that same
        /// connection afterwards.
        /// </summary>
        OleDbConnection GetConnection()
        {
            if (connection == null)
            {
                connection = CreateConnection();
                connection.Open();
            }

            return connection;
        }

        /// <summary>
        /// Subclasses return an unopened connection; GetConnection opens it.
        /// </summary>
        protected abstract OleDbConnection CreateConnection();

        /// <summary>
        /// The schema query has already run when this is called, because the view is built as an
        /// argument. Only the wrapping is lazy: rows are projected while the caller iterates, and
        /// again on each new iteration.
        /// </summary>
        static IEnumerable<TResult> ProjectView<TResult>(DataView view, Func<DataRowView, TResult> projection)
        {
            foreach (DataRowView dataRow in view)
            {
                yield return projection(dataRow);
            }
        }

        /// <summary>
        /// Null before the first query and after Dispose.
        /// </summary>
        OleDbConnection connection;

        #region Schema DataView caching

        DataView foreignKeysView;

        #endregion

        #region Data Structure class

        /// <summary>
        /// Wraps one SCHEMATA row; the adapter reference lets it query that schema's tables and
        /// views.
        /// </summary>
        protected class SchemaMetadata
        {
            readonly OleDbSchemaAdapter adapter;
            readonly DataRowView data;

            public SchemaMetadata(OleDbSchemaAdapter adapter, DataRowView data)
            {
                this.adapter = adapter;
                this.data = data;
            }

            public string Catalog
            {
                get
                {
                    return (string)data[CATALOG_NAME];
                }
            }

            public string Name
            {
                get
                {
                    return (string)data[SCHEMA_NAME];
                }
            }

            /// <summary>
            /// Yields tables first and views after them; each query runs only when the enumeration
            /// reaches it.
            /// </summary>
            public IEnumerable<TableMetadata> Tables
            {
                get
                {
                    string catalog = Catalog;
                    string schema = Name;
                    foreach (var ti in adapter.GetTables(catalog, schema))
                    {
                        yield return ti;
                    }

                    foreach (var ti in adapter.GetViews(catalog, schema))
                    {
                        yield return ti;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one TABLES row, for either a table or a view, and queries its columns and keys on
        /// demand through the adapter.
        /// </summary>
        protected class TableMetadata
        {
            readonly OleDbSchemaAdapter adapter;
            readonly DataRowView data;

            public string Catalog
            {
                get
                {
                    return (string)data[TABLE_CATALOG];
                }
            }

            public string Schema
            {
                get
                {
                    return (string)data[TABLE_SCHEMA];
                }
            }

            public string Name
            {
                get
                {
                    return (string)data[TABLE_NAME];
                }
            }

            public string Description
            {
                get
                {
                    var result = data[DESCRIPTION];
                    // A missing description gives an empty string rather than an exception from
                    // the cast.
                    return result == DBNull.Value ? string.Empty : (string)result;
                }
            }

            public IEnumerable<ColumnMetadata> Columns
            {
                get
                {
                    // A new column query runs each time this property is read.
                    return adapter.GetColumns(Catalog, Schema, Name);
                }
            }

            public IEnumerable<ForeignKeyConstraintMetadata> ForeignKeys
            {
                get
                {
                    return adapter.GetForeignKeys(Catalog, Schema, Name);
                }
            }

            public IEnumerable<PrimaryKeyConstraintMetadata> PrimaryKeys
            {
                get
                {
                    return adapter.GetPrimaryKeys(Catalog, Schema, Name);
                }
            }

            public TableMetadata(OleDbSchemaAdapter adapter, DataRowView data)
            {
                this.adapter = adapter;
                this.data = data;
            }
        }

        /// <summary>
        /// Wraps one COLUMNS row and reads its values directly from the row.
        /// </summary>
        protected class ColumnMetadata
        {
            readonly DataRowView data;

            public string Name
            {
                get { return (string)data[COLUMN_NAME]; }
            }

            public string Description
            {
                get
                {
                    var result = data[DESCRIPTION];
                    return result == DBNull.Value ? string.Empty : (string)result;
                }
            }

            public OleDbType DataType
            {
                // Going through text and int.Parse works whatever integer type the provider boxes
                // the code in, where unboxing straight to int would throw for a type such as
                // UInt16.
                get { return (OleDbType)int.Parse(data[DATA_TYPE].ToString()); }
            }

            public bool IsNullable
            {
                // Unboxes directly, so the column must hold a boolean; DBNull would make the cast
                // throw.
                get { return (bool)data[IS_NULLABLE]; }
            }

            public ColumnMetadata(DataRowView data)
            {
                this.data = data;
            }
        }

        /// <summary>
        /// One object per key column, so a two-column primary key gives two objects with the same
        /// Name.
        /// </summary>
        protected class PrimaryKeyConstraintMetadata
        {
            readonly DataRowView data;

            public string Name
            {
                get
                {
                    return (string)data[PK_NAME];
                }
            }

            public string ColumnName
            {
                get
                {
                    return (string)data[COLUMN_NAME];
                }
            }

            public PrimaryKeyConstraintMetadata(DataRowView data)
            {
                this.data = data;
            }
        }

        /// <summary>
        /// One object per column pair of the key, so a two-column foreign key gives two objects
        /// sharing Name.
        /// </summary>
        protected class ForeignKeyConstraintMetadata
        {
            readonly DataRowView data;

            public string Name
            {
                get
                {
                    return (string)data[FK_NAME];
                }
            }

            public string FkTableSchema
            {
                get
                {
                    return (string)data[FK_TABLE_SCHEMA];
                }
            }

            public string FkTableName
            {
                get
                {
                    return (string)data[FK_TABLE_NAME];
                }
            }

            public string FkColumnName
            {
                get
                {
                    return (string)data[FK_COLUMN_NAME];
                }
            }

            public string PkTableSchema
            {
                get
                {
                    return (string)data[PK_TABLE_SCHEMA];
                }
            }

            public string PkTableName
            {
                get
                {
                    return (string)data[PK_TABLE_NAME];
                }
            }

            public string PkColumnName
            {
                get
                {
                    return (string)data[PK_COLUMN_NAME];
                }
            }

            public ForeignKeyConstraintMetadata(DataRowView data)
            {
                this.data = data;
            }
        }

        #endregion

        #region Schema Column Names

        /// <summary>
        /// Column names of the OLE DB schema rowsets read by the metadata wrappers and used in the
        /// sort and filter expressions.
        /// </summary>
        const string SCHEMA_NAME = "SCHEMA_NAME";
        const string CATALOG_NAME = "CATALOG_NAME";

        const string TABLE_SCHEMA = "TABLE_SCHEMA";
        const string TABLE_CATALOG = "TABLE_CATALOG";
        const string TABLE_NAME = "TABLE_NAME";

        const string COLUMN_NAME = "COLUMN_NAME";

        const string IS_NULLABLE = "IS_NULLABLE";

        const string FK_NAME = "FK_NAME";
        const string FK_TABLE_SCHEMA = "FK_TABLE_SCHEMA";
        const string FK_TABLE_NAME = "FK_TABLE_NAME";
        const string FK_COLUMN_NAME = "FK_COLUMN_NAME";
        const string PK_TABLE_SCHEMA = "PK_TABLE_SCHEMA";
        const string PK_TABLE_NAME = "PK_TABLE_NAME";
        const string PK_COLUMN_NAME = "PK_COLUMN_NAME";

        const string PK_NAME = "PK_NAME";

        const string DATA_TYPE = "DATA_TYPE";
        const string DESCRIPTION = "DESCRIPTION";
        #endregion

        /// <summary>
        /// Declared inside the class, so ProjectView's parameter uses this delegate instead of
        /// System.Func.
        /// </summary>
        delegate TResult Func<TArg, TResult>(TArg arg);
    }
}
