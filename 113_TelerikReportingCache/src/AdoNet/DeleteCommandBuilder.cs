/*
 * Emits a SQL delete for the builder's table, with a where clause that joins each filter column as
 * column = marker using and.
 */
using System.Text;

namespace Telerik.Reporting.Cache.AdoNet
{
    class DeleteCommandBuilder : DataCommandBuilder
    {
        public DeleteCommandBuilder(string name, DataSchemaInfo schema)
            : base(name, schema)
        {
        }

        protected override void BuildCommand(StringBuilder command)
        {
            command.Append("delete from ");
            command.Append(this.Name);

            // With no filters the text has no where clause and targets the whole table.
            if (this.Filters.Count > 0)
            {
                command.Append(" where ");

                string markerPattern = this.Schema["ParameterMarkerPattern"];

                for (int i = 0; i < this.Filters.Count; i++)
                {
                    if (i > 0)
                    {
                        command.Append(" and ");
                    }

                    DataColumnInfo column = this.Filters[i];
                    command.Append(column.Name);
                    command.Append(" = ");
                    // The marker text is the Value of the mapping Match returns for the schema's
                    // pattern; for example, filters session_id and resource_id give delete from
                    // session_state where session_id = M1 and resource_id = M2.
                    DataMappingInfo mapping = this.Mappings.Match(column.Name, markerPattern);
                    command.Append(mapping.Value);
                }
            }
        }
    }
}
