/*
 * Immutable pair of a column name and the text a command builder writes as that column's value.
 */
namespace Telerik.Reporting.Cache.AdoNet
{
	class DataMappingInfo
	{
		public string Name { get; private set; }
		public string Value { get; private set; }

		public DataMappingInfo(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}
	}
}
