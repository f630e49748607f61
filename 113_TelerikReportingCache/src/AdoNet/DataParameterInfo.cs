/*
 * Immutable name and value of one command parameter, copied into a DbParameter when the command
 * runs.
 */
namespace Telerik.Reporting.Cache.AdoNet
{
	class DataParameterInfo
	{
		public string Name { get; private set; }
		public object Value { get; private set; }

		public DataParameterInfo(string name, object value)
		{
			this.Name = name;
			this.Value = value;
		}
	}
}
