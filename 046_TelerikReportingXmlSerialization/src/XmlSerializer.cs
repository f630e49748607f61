/*
 * Swaps the library serializer's object writer for one whose type descriptor contexts also
 * implement IUnitTypeDescriptorContext. Converters that read the context through that interface
 * get the format "0.#################". That format keeps up to seventeen fractional digits and
 * drops trailing zeros, so 2.50 becomes "2.5" and 3.0 becomes "3".
 */
namespace Telerik.Reporting.XmlSerialization
{
	using System.Xml;
	using Telerik.Reporting.Xml;

	internal class XmlSerializer : Telerik.Reporting.Xml.XmlSerializer
	{
		public XmlSerializer(SerializationSettings settings)
			: base(settings)
		{
		}

		protected override Telerik.Reporting.Xml.ObjectXmlWriter CreateObjectXmlWriter(XmlWriter writer)
		{
			return new ObjectXmlWriter(writer, this.settings);
		}
	}

	internal class ObjectXmlWriter : Telerik.Reporting.Xml.ObjectXmlWriter
	{
		public ObjectXmlWriter(XmlWriter writer, SerializationSettings settings)
			: base(writer, settings)
		{
		}

        protected override System.ComponentModel.ITypeDescriptorContext CreateTypeDescriptorContext(object instance, System.ComponentModel.PropertyDescriptor propertyDescriptor)
		{
			// A new context is made for each instance and property pair.
			return new TypeDescriptorContext
			{
				Instance = instance,
				PropertyDescriptor = propertyDescriptor
			};
		}
	}

	internal class TypeDescriptorContext : Telerik.Reporting.Xml.TypeDescriptorContext, Telerik.Reporting.Drawing.IUnitTypeDescriptorContext
	{
		string Telerik.Reporting.Drawing.IUnitTypeDescriptorContext.FormatSpecifier
		{
			get { return "0.#################"; }
		}
	}

}
