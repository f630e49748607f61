/*
 * Holds the record list type and the base for SQL text builders. A builder is created for one
 * table name and schema, callers fill its column, filter and mapping lists, and CreateCommand then
 * has the subclass render the text.
 */
using System.Collections.Generic;
using System.Text;


namespace Telerik.Reporting.Cache.AdoNet
{
	class DataRecordCollection : List<DataRecordInfo>
	{
	}

	abstract class DataCommandBuilder
	{
		public string Name { get; private set; }
		public DataSchemaInfo Schema { get; private set; }
		public DataColumnCollection Columns { get; private set; }
		public DataColumnCollection Filters { get; private set; }
		public DataMappingCollection Mappings { get; private set; }

		public DataCommandBuilder(string name, DataSchemaInfo schema)
		{
			this.Name = name;
			this.Schema = schema; 
			this.Columns = new DataColumnCollection();
			this.Filters = new DataColumnCollection();
			this.Mappings = new DataMappingCollection();
		}

		public string CreateCommand()
		{
			// A fresh StringBuilder on each call means the text reflects the collections as they
			// are at that moment, and repeated calls never accumulate.
			StringBuilder commandText = new StringBuilder();
			this.BuildCommand(commandText);
			return commandText.ToString();
		}

		protected abstract void BuildCommand(StringBuilder command);

	}
}
