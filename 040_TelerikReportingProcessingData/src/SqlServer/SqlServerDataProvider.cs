/*
 * Exposes a SQL Server data connection as a tabular data model by reading its schema over OLE DB.
 * GetSchemaCore creates a DataModelAdapter bound to this provider and has it fill a
 * TabularDataModel. The adapter then uses the provider's CreateConnection, which rewrites the
 * configured connection string for the SQLOLEDB provider. Schema metadata from the base adapter is
 * turned into namespaces, tables, columns, relations and primary keys, and schemas without tables
 * are left out.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;

namespace Telerik.Reporting.Processing.Data.SqlServer
{
    internal class SqlServerDataProvider : DataProvider<Telerik.Reporting.Data.SqlServerDataConnection>
    {
        public override ResultSet Execute(MultidimensionalQuery query)
        {
            return null;
        }

        protected override DataModeling.Interfaces.IDataModel GetSchemaCore()
        {
            DataModeling.Tabular.TabularDataModel model = new DataModeling.Tabular.TabularDataModel();

            // The using block disposes the adapter, which also drops its reference to this
            // provider, once the model is filled.
            using (DataModelAdapter adapter = new DataModelAdapter(this))
            {
                adapter.Fill(model);
            }

            return model;
        }

        OleDbConnection CreateConnection()
        {
            // The configured string is parsed so single keys can be changed. The provider is
            // always forced to SQLOLEDB, whatever the string contained.
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(ConnectionString);
            builder.Provider = "SQLOLEDB";

            object v;
            bool b;
            // string.Concat turns the stored value into text, with null becoming empty. Only a
            // value that parses as a boolean is touched. "true" becomes "sspi", while "false" or a
            // value such as "SSPI" that does not parse stays as written.
            if (builder.TryGetValue("Integrated Security", out v) && Boolean.TryParse(string.Concat(v), out b))
            {
                if (b)
                {
                    builder["Integrated Security"] = "sspi";
                }
            }

            return new OleDbConnection(builder.ToString());
        }

        private string ConnectionString
        {
            get
            {
                return this.DataSource.ConnectionString;
            }
        }

        class DataModelAdapter : OleDbSchemaAdapter
        {
            /// <summary>
            /// Cleared on dispose, so Fill and CreateConnection may only be used before the adapter
            /// is disposed.
            /// </summary>
            SqlServerDataProvider provider;

            public DataModelAdapter(SqlServerDataProvider provider)
            {
                this.provider = provider;
            }

            /// <summary>
            /// Makes every connection the base adapter opens use the provider's rewritten
            /// connection string.
            /// </summary>
            protected override OleDbConnection CreateConnection()
            {
                return provider.CreateConnection();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.provider = null;
                }

                base.Dispose(disposing);
            }

            public void Fill(DataModeling.Tabular.TabularDataModel model)
            {
                // The model's name and description both come from the data source name.
                string dataModelName = this.provider.DataSource.Name;

                model.Name = dataModelName;
                model.Description = dataModelName;

                FillSchema(model);
            }

            private void FillSchema(DataModeling.Tabular.TabularDataModel model)
            {
                foreach (var schema in base.GetSchemas())
                {
                    DataModeling.Tabular.TdmNamespace ns = CreateNamespace(schema);

                    // A schema whose metadata lists no tables is dropped, so the model holds only
                    // non-empty namespaces.
                    if (ns.Tables.Count > 0)
                    {
                        model.Namespaces.Add(ns);
                    }
                }
            }

            private static DataModeling.Tabular.TdmNamespace CreateNamespace(SchemaMetadata schemaMetadata)
            {
                string name = schemaMetadata.Name;

                DataModeling.Tabular.TdmNamespace ns = new DataModeling.Tabular.TdmNamespace()
                {
                    Name = name,
                    Description = name
                };

                foreach (var ti in schemaMetadata.Tables)
                {
                    ns.Tables.Add(CreateTable(ti));
                }

                return ns;
            }

            /// <summary>
            /// Columns are added first, then relations built from foreign keys, then primary keys,
            /// each in the order the metadata lists them.
            /// </summary>
            private static DataModeling.Tabular.TdmTable CreateTable(TableMetadata tableMetadata)
            {
                DataModeling.Tabular.TdmTable table = new DataModeling.Tabular.TdmTable()
                {
                    Name = tableMetadata.Name,
                    Description = FormatTableDescription(tableMetadata)
                };

                foreach (var ci in tableMetadata.Columns)
                {
                    table.Columns.Add(CreateColumn(ci));
                }

                foreach (var fkc in tableMetadata.ForeignKeys)
                {
                    table.Relations.Add(CreateRelation(tableMetadata, fkc));
                }

                foreach (var pkc in tableMetadata.PrimaryKeys)
                {
                    table.PrimaryKeys.Add(CreatePrimaryKey(pkc));
                }

                return table;
            }

            private static DataModeling.Tabular.TdmPrimaryKey CreatePrimaryKey(PrimaryKeyConstraintMetadata pkc)
            {
                return new DataModeling.Tabular.TdmPrimaryKey()
                {
                    Name = pkc.Name,
                    Column = pkc.ColumnName,
                    Description = pkc.Name
                };
            }

            private static string FormatTableDescription(TableMetadata tableMetadata)
            {
                string description = tableMetadata.Description;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(description);

                if (!String.IsNullOrEmpty(description))
                {
                    sb.Append(" ");
                }
                // The description is followed by "(Name.Schema)" in that order. For example,
                // description "Order lines", table Orders and schema dbo give "Order lines
                // (Orders.dbo)". With an empty description the space is skipped and the result is
                // just "(Orders.dbo)".
                sb.AppendFormat("({0}.{1})", tableMetadata.Name, tableMetadata.Schema);

                return sb.ToString();
            }

            private static DataModeling.Tabular.TdmColumn CreateColumn(ColumnMetadata ci)
            {
                return new DataModeling.Tabular.TdmColumn
                {
                    Name = ci.Name,
                    Description = FormatColumnDescription(ci),
                    DataType = OleDbHelper.OleDbType2ClrType(ci.DataType)
                };
            }

            private static string FormatColumnDescription(ColumnMetadata ci)
            {
                string result = ci.Description;
                // When the metadata has no description, one is made from the column name followed
                // by its mapped CLR type in parentheses.
                if (string.IsNullOrEmpty(result))
                {
                    result = string.Format(
                        "{0} ({1})", ci.Name, OleDbHelper.OleDbType2ClrType(ci.DataType));

                }
                return result;
            }

            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "The GetOleDbSchemaTable doesn't handle '[Object]' values")]
            private static DataModeling.Tabular.TdmRelation CreateRelation(TableMetadata owner, ForeignKeyConstraintMetadata fkc)
            {
                string name = fkc.Name;

                string childNs = fkc.FkTableSchema;
                string childName = fkc.FkTableName;
                string childColumn = fkc.FkColumnName;

                string parentNs = fkc.PkTableSchema;
                string parentName = fkc.PkTableName;
                string parentColumn = fkc.PkColumnName;

                string ownerName = owner.Name;
                string ownerSchema = owner.Schema;

                // The end built from the foreign-key columns and the end built from the
                // primary-key columns each leave namespace or table null when it matches the
                // owning table. For example, an Orders.CustomerId key in dbo that points at
                // dbo.Customers yields one end with null namespace and null table. The other end
                // has null namespace and table "Customers".
                var parentEnd = new DataModeling.Tabular.TdmRelationEnd()
                {
                    Namespace = childNs == ownerSchema ? null : childNs,
                    Table = childName == ownerName ? null : childName,
                    Column = childColumn
                };

                var childEnd = new DataModeling.Tabular.TdmRelationEnd()
                {
                    Namespace = parentNs == ownerSchema ? null : parentNs,
                    Table = parentName == ownerName ? null : parentName,
                    Column = parentColumn
                };

                return new DataModeling.Tabular.TdmRelation
                {
                    Name = name,
                    Description = name,
                    ParentEnd = parentEnd,
                    ChildEnd = childEnd
                };
            }
        }
    }
}
