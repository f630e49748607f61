/*
 * One result row stored as field name to value. Reading a name the row lacks throws
 * KeyNotFoundException, and setting a name again overwrites it.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Cache.AdoNet
{
	class DataRecordInfo
	{
		private readonly IDictionary<string, object> values;

		public object this[string name]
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

		public DataRecordInfo()
		{
			values = new Dictionary<string, object>();
		}
	}
}
