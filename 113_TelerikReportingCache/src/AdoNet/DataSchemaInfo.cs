/*
 * String-to-string map of data-source properties. The getter throws KeyNotFoundException for an
 * unknown name, so builders depend on ParameterMarkerPattern having been filled.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Cache.AdoNet
{
	class DataSchemaInfo
	{
		private readonly IDictionary<string, string> values;

		public string this[string name]
		{
			get
			{
				return values[name];
			}
			set
			{
				values[name] = value;
			}
		}

		public DataSchemaInfo()
		{
			values = new Dictionary<string, string>();
		}
	}
}
