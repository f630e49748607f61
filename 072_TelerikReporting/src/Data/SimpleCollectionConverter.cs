/*
 * Turns a collection into a short count label for property grids, such as "(No Mappings)", "(1
 * Mapping)" or "(3 Mappings)". Subclasses supply only the singular noun through GetSingleName, and
 * the plural defaults to that noun plus "s".
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Collections;

namespace Telerik.Reporting.Data
{
	internal abstract class SimpleCollectionConverter<T> : TypeConverter where T:System.Collections.ICollection
	{
		protected abstract string GetSingleName();

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is T && typeof(string) == destinationType)
			{
				T collection = (T)value;

				string result;
				// The count picks the wording: zero uses "No" with the plural, one uses the
				// singular, and any larger count uses the number with the plural.
				if (collection.Count == 0)
				{
                    result = string.Format("(No {0})", this.GetPluralName());
				}
				else if (collection.Count == 1)
				{
                    result = string.Format("(1 {0})", this.GetSingleName());
				}
				else
				{
                    result = string.Format("({0} {1})", collection.Count, this.GetPluralName());
				}
				return result;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		protected virtual string GetPluralName()
		{
			return GetSingleName() + "s";
		}
	}
}
