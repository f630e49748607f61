/*
 * Holds DataFieldMapping items in insertion order and adds name lookup, bulk adding and array
 * export to Collection<T>; designers show it as a mapping count through its converter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{	
	[TypeConverter(typeof(DataFieldMappingCollectionConverter))]
	[Editor("Telerik.Reporting.Design.DataFieldMappingCollectionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
	[Serializable]
	public class DataFieldMappingCollection : Collection<DataFieldMapping>
	{
		/// <summary>
		/// Scans linearly and returns the first mapping whose Name equals name by ordinal,
		/// case-sensitive comparison, or null when none matches.
		/// </summary>
		public DataFieldMapping this[string name]
		{
			get
			{
				foreach (DataFieldMapping mapping in Items)
				{
					if (mapping.Name == name)
						return mapping;
				}
				return null;
			}
		}

		public DataFieldMappingCollection()
		{
		}

		public DataFieldMappingCollection(DataFieldMapping[] mappings)
		{
			// Adds straight to the inner list, skipping the InsertItem hook of Collection<T>;
			// duplicates and null entries are kept, and a null array throws when enumerated.
			foreach (DataFieldMapping mapping in mappings)
			{
				Items.Add(mapping);
			}
		}

		public DataFieldMappingCollection(DataFieldMappingCollection mappings)
		{
			foreach (DataFieldMapping mapping in mappings)
			{
				Items.Add(mapping);
			}
		}

		public bool Contains(string name)
		{
			foreach (DataFieldMapping mapping in Items)
			{
				if (mapping.Name == name)
					return true;
			}
			return false;
		}

		public void Add(string name, string alias)
		{
			base.Add(new DataFieldMapping(name, alias));
		}

		public void AddRange(DataFieldMapping[] mappings)
		{
			foreach (DataFieldMapping mapping in mappings)
			{
				Items.Add(mapping);
			}
		}

		public void AddRange(DataFieldMappingCollection mappings)
		{
			foreach (DataFieldMapping mapping in mappings)
			{
				Items.Add(mapping);
			}
		}

		public DataFieldMapping[] ToArray()
		{
			// The array is sized to the current count, so it is a snapshot that later changes to
			// the collection don't affect.
			DataFieldMapping[] mappings = new DataFieldMapping[Items.Count];
            Items.CopyTo(mappings, 0);
			return mappings;
		}
	}
}
