/*
 * Ordered list of column-to-text mappings that the command builders search for the text to write
 * after "column =".
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace Telerik.Reporting.Cache.AdoNet
{
	class DataMappingCollection : List<DataMappingInfo>
	{
		public DataMappingInfo Add(string name, string value)
		{
			DataMappingInfo item = new DataMappingInfo(name, value);
			this.Add(item);
			return item;
		}

		public DataMappingInfo Match(string name, string pattern)
		{
			foreach (DataMappingInfo mapping in this)
			{
				if (mapping.Name == name)
				{
					Match match = Regex.Match(mapping.Value, pattern);
					if (match.Value == mapping.Value)
					{
						return mapping;
					}
				}
			}
			return null;
		}
	}
}
