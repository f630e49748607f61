/*
 * Parameter list for a command; the Add overload builds and appends a parameter and returns it to
 * the caller.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Cache.AdoNet
{
	class DataParameterCollection : List<DataParameterInfo>
	{
		public DataParameterInfo Add(string name, object value)
		{
			DataParameterInfo parameter = new DataParameterInfo(name, value);
			this.Add(parameter);
			return parameter;
		}
	}
}
