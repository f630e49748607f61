/*
 * Writes a type selector's Type as that type's short Name, and on reading looks the name up
 * through TypeSelector.Lookup.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class TypeSelectorSerializable<T> : Serializable<T>
        where T : TypeSelector, new()
    {
		public string Type
		{
			get
			{
				return this.Component.Type.Name;
			}

			set
			{
				this.Component.Type = TypeSelector.Lookup(value);
			}
		}

		public TypeSelectorSerializable(T typeSelector)
			: base(typeSelector)
		{
		}

		public TypeSelectorSerializable()
			: this(new T())
		{
		}
    }
}
