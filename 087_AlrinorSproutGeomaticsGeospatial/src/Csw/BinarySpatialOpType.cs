using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[DesignerCategory("code")]
	public class BinarySpatialOpType : SpatialOpsType
	{

		private PropertyNameType propertyNameField;

		private object itemField;

		/// <remarks />
		[XmlElement(Order = 0)]
		public PropertyNameType PropertyName
		{
			get
			{
				return propertyNameField;
			}
			set
			{
				propertyNameField = value;
			}
		}

		/// <remarks />
		[XmlElement("Envelope", typeof(EnvelopeType), Namespace = "http://www.opengis.net/gml", Order = 1)]
		[XmlElement("_Geometry", typeof(AbstractGeometryType), Namespace = "http://www.opengis.net/gml", Order = 1)]
		[XmlElement("PropertyName", typeof(PropertyNameType), Order = 1)]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}
	}
}
