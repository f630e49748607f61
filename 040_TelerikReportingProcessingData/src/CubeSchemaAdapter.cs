/*
 * Fills a simple data model with one measure per column of the cube query, using a schema-only
 * execution so that no rows are fetched. Each column name is replaced by its alias from the
 * provider's mapping. An unconfigured provider adds nothing, and the base fill is skipped too.
 */
using System.Data;
using Telerik.Reporting.Processing.Data.DataModeling.Simple;

namespace Telerik.Reporting.Processing.Data
{
    class CubeSchemaAdapter : SimpleSchemaAdapter
    {
        public CubeSchemaAdapter(ISimpleDataProvider provider)
            : base(provider)
        { }

        public override void Fill(SimpleDataModel model)
        {
            var provider = (ICubeDataProvider)Provider;

            if (provider.IsConfigured)
            {
                using (var connection = provider.CreateConnection())
                {
                    // Default parameter values are used, since a schema-only read needs no
                    // evaluated input.
                    var command = provider.CreateCommand(connection, false);

                    // Opens the connection only if the provider handed it back closed.
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        var mapping = provider.CreateMapping();
                        for (int index = 0; index < reader.FieldCount; index++)
                        {
                            var mdxName = reader.GetName(index);
                            var name = mapping.GetAlias(mdxName);
                            var dataType = reader.GetFieldType(index);

                            model.Measures.Add(ExpandMeasure(new SimpleMeasure() { Name = name, DataType = dataType, Parent = model}));
                        }
                    }
                }
                // Base filling runs after the connection and reader have been disposed.
                base.Fill(model);
            }
        }
    }
}
