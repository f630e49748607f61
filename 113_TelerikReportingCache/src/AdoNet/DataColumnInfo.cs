/*
 * Names one column for a command builder, either as a selected or set column or as an equality
 * filter.
 */
namespace Telerik.Reporting.Cache.AdoNet
{
	class DataColumnInfo
	{
		public string Name { get; private set; }

		public DataColumnInfo(string name)
		{
			this.Name = name;
		}
	}
}
