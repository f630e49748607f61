using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	/// <remarks/>
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	public class LinearRingType : AbstractRingType
	{
		private object[] itemsField;

		private ItemsChoiceType7[] itemsElementNameField;

		/// <remarks/>
		[XmlElement("pos", typeof(DirectPositionType), Order = 0)]
		[XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
		[XmlChoiceIdentifier("ItemsElementName")]
		[XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
		[XmlElement("coord", typeof(CoordType), Order = 0)]
		[XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
		[XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		[XmlElement("ItemsElementName", Order = 1)]
		public ItemsChoiceType7[] ItemsElementName
		{
			get
			{
				return itemsElementNameField;
			}
			set
			{
				itemsElementNameField = value;
			}
		}

		/// <remarks/>
		public bool ItemsSpecified
		{
			get
			{
				return !Equals(itemsField, null);
			}
		}

		/// <remarks/>
		public bool ItemsElementNameSpecified
		{
			get
			{
				return !Equals(itemsElementNameField, null);
			}
		}
	}
}
