using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class DMSAngleType
	{
		private DegreesType degreesField;

		private object[] itemsField;

		private ItemsChoiceType8[] itemsElementNameField;

		[XmlElement(Order = 0)]
		public DegreesType degrees
		{
			get
			{
				return degreesField;
			}
			set
			{
				degreesField = value;
			}
		}

		[XmlElement("decimalMinutes", typeof(decimal), Order = 1)]
		[XmlElement("minutes", typeof(string), DataType = "nonNegativeInteger", Order = 1)]
		[XmlElement("seconds", typeof(decimal), Order = 1)]
		[XmlChoiceIdentifier("ItemsElementName")]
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

		[XmlElement("ItemsElementName", Order = 2)]
		[XmlIgnore]
		public ItemsChoiceType8[] ItemsElementName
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

		public bool degreesSpecified
		{
			get
			{
				return !object.Equals((object)degreesField, (object)null);
			}
		}

		public bool ItemsSpecified
		{
			get
			{
				return !object.Equals((object)itemsField, (object)null);
			}
		}

		public bool ItemsElementNameSpecified
		{
			get
			{
				return !object.Equals((object)itemsElementNameField, (object)null);
			}
		}

		public DMSAngleType()
		{
			degreesField = new DegreesType();
		}
	}
}
