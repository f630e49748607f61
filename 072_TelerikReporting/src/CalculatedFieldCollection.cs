/*
 * Holds a data source's calculated fields as an ordered list built on Collection<T>. It adds
 * AddRange for bulk loading, and the attributes choose its design-time converter and editor.
 */
namespace Telerik.Reporting
{
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// Represents a collection of CalculatedField objects.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(CalculatedFieldCollectionConverter))]
    [Editor("Telerik.Reporting.Design.CalculatedFieldCollectionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
	public class CalculatedFieldCollection : Collection<CalculatedField>
	{
		// Methods
		public void AddRange(CalculatedField[] fields)
		{
			// Adds the items one by one in array order through Add. A null array throws before
			// anything is added, and null elements are accepted as given.
			foreach (CalculatedField field in fields)
			{
				this.Add(field);
			}
		}
	}
}
