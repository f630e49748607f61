/*
 * Renders a select statement over the builder's table, listing Columns and joining Filters with
 * "and" as equality tests whose right-hand text comes from Mappings. For example, columns a and b
 * with filter k mapped to "@k" give "select a, b from T where k = @k".
 */
using System.Text;
using System.Text.RegularExpressions;


namespace Telerik.Reporting.Cache.AdoNet
{
	class SelectCommandBuilder : DataCommandBuilder
	{
		public SelectCommandBuilder(string name, DataSchemaInfo schema)
			:
			base(name, schema)
		{
		}

		protected override void BuildCommand(StringBuilder command)
		{
			command.Append("select ");
			for (int i = 0; i < this.Columns.Count; i++)
			{
				if (i > 0)
					command.Append(", ");

				DataColumnInfo column = this.Columns[i];
				command.Append(column.Name);
			}
			command.Append(" from ");
			command.Append(this.Name);
			if (this.Filters.Count > 0)
			{
				command.Append(" where ");

				// The schema is read only when there are filters, so with no filters no schema
				// entry is needed.
				string pattern = this.Schema["ParameterMarkerPattern"];

				for (int i = 0; i < this.Filters.Count; i++)
				{
					if (i > 0)
						command.Append(" and ");

					DataColumnInfo column = this.Filters[i];
					command.Append(column.Name);
					command.Append(" = ");
					// Each filter column needs a mapping that the pattern fully matches; otherwise
					// Match returns null and reading Value throws.
					DataMappingInfo mapping = this.Mappings.Match(column.Name, pattern);
					command.Append(mapping.Value);
				}
			}
		}
	}
}
