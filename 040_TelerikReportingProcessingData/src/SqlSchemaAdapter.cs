/*
 * Reads the column layout of a SQL provider's command without fetching rows and adds each column
 * to a simple data model as a measure. Each measure gets a unique name and a description built
 * from the raw column name and type. The base adapter then finishes filling the model. Nothing is
 * done when the provider is not configured.
 */
using System;
using System.Data;

using Telerik.Reporting.Processing.Data.DataModeling.Simple;

namespace Telerik.Reporting.Processing.Data
{
    internal class SqlSchemaAdapter : SimpleSchemaAdapter
    {
        public SqlSchemaAdapter(ISqlDataProvider provider)
        : base(provider)
		{
		}

		#region IDataModelAdapter Members

        public override void Fill(SimpleDataModel model)
        {
            ISqlDataProvider provider = (ISqlDataProvider)this.Provider;
            if (provider.IsConfigured)
            {
                using (IDbConnection conn = provider.CreateConnection())
                {
                    IDbCommand comm = provider.CreateCommand(conn, false);
                    // Open is called only if the provider hands back a connection that is not
                    // already open; the using block disposes it in either case.
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }

                    // SchemaOnly makes the reader return column names and types without reading
                    // any rows.
                    using (IDataReader reader = comm.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        // One generator for the whole loop keeps measure names distinct, so two
                        // columns both named "Id" do not collide.
                        FieldNameGenerator generator = new FieldNameGenerator();
                        for (int i = 0; i < reader.FieldCount; ++i)
                        {
                            string name = reader.GetName(i);
                            Type dataType = reader.GetFieldType(i);
                            // The description keeps the raw column name even when the measure name
                            // was changed for uniqueness, for example "Price (System.Decimal)".
                            model.Measures.Add(
                                    ExpandMeasure(
                                    new SimpleMeasure
                                    {
                                        Name = generator.GetUniqueName(name),
                                        Description = String.Format("{0} ({1})", name, dataType.FullName),
                                        DataType = dataType,
                                        Parent = model
                                    }));
                        }
                    }
                }

                // The base fill runs after the connection has been disposed.
                base.Fill(model);
            }
        }

		#endregion
    }
}
