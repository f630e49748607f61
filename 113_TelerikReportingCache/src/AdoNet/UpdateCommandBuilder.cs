/*
 * Renders an update statement in which each entry in Columns becomes "name = mapped text" after
 * "set", and any Filters form an "and"-joined where clause through the same mapping lookup. With
 * column v mapped to "@v" and filter k mapped to "@k" on table T, the result is "update T set v =
 * @v where k = @k".
 */
using System.Text;
using System.Text.RegularExpressions;


namespace Telerik.Reporting.Cache.AdoNet
{
	class UpdateCommandBuilder : DataCommandBuilder
	{
		public UpdateCommandBuilder(string name, DataSchemaInfo schema)
			:
			base(name, schema)
		{
		}

		protected override void BuildCommand(StringBuilder command)
		{
			command.Append("update ");
			command.Append(this.Name);
			command.Append(" set ");

			// Read unconditionally, so the schema must contain ParameterMarkerPattern even when
			// there are no filters.
			string pattern = this.Schema["ParameterMarkerPattern"];

			for (int i = 0; i < this.Columns.Count; i++)
			{
				if (i > 0)
					command.Append(", ");

				DataColumnInfo column = this.Columns[i];
				command.Append(column.Name);
				command.Append(" = ");
				DataMappingInfo mapping = this.Mappings.Match(column.Name, pattern);
				command.Append(mapping.Value);
			}
			// With no filters the statement has no where clause and applies to every row of the
			// table.
			if (this.Filters.Count > 0)
			{
				command.Append(" where ");
				for (int i = 0; i < this.Filters.Count; i++)
				{
					if (i > 0)
						command.Append(" and ");

					DataColumnInfo column = this.Filters[i];
					command.Append(column.Name);
					command.Append(" = ");
					DataMappingInfo mapping = this.Mappings.Match(column.Name, pattern);
					command.Append(mapping.Value);
				}
			}
		}
	}
}
