/*
 * Emits insert into table (columns) values (markers), writing column names and markers in the same
 * order so each value lines up with its column.
 */
using System.Text;

namespace Telerik.Reporting.Cache.AdoNet
{
    class InsertCommandBuilder : DataCommandBuilder
    {
        public InsertCommandBuilder(string name, DataSchemaInfo schema)
            : base(name, schema)
        {
        }

        protected override void BuildCommand(StringBuilder command)
        {
            command.Append("insert into ");
            command.Append(this.Name);
            command.Append(" (");

            // First pass writes the names separated by commas; the pass below writes one marker
            // per column in the same order.
            for (var i = 0; i < this.Columns.Count; i++)
            {
                if (i > 0)
                {
                    command.Append(", ");
                }

                DataColumnInfo column = this.Columns[i];
                command.Append(column.Name);
            }

            command.Append(") values (");

            // Each marker is picked by Match against the schema's pattern; four columns thus give
            // four comma-separated markers inside values ( ).
            var markerPattern = this.Schema["ParameterMarkerPattern"];

            for (var i = 0; i < this.Columns.Count; i++)
            {
                if (i > 0)
                {
                    command.Append(", ");
                }

                DataColumnInfo column = this.Columns[i];
                DataMappingInfo mapping = this.Mappings.Match(column.Name, markerPattern);
                command.Append(mapping.Value);
            }

            command.Append(")");
        }
    }
}
