using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://www.opengis.net/gml")]
	[XmlRoot("dmsAngle", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
	public class DMSAngleType
	{
		private DegreesType degreesField;

		private object[] itemsField;

		private ItemsChoiceType8[] itemsElementNameField;

		public DMSAngleType()
		{
			degreesField = new DegreesType();
		}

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

		[XmlChoiceIdentifier("ItemsElementName")]
		[XmlElement("decimalMinutes", typeof(decimal), Order = 1)]
		[XmlElement("minutes", typeof(string), Order = 1, DataType = "nonNegativeInteger")]
		[XmlElement("seconds", typeof(decimal), Order = 1)]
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

		[XmlIgnore]
		[XmlElement("ItemsElementName", Order = 2)]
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

		public bool degreesSpecified => !object.Equals(degreesField, null);

		public bool ItemsSpecified => !object.Equals(itemsField, null);

		public bool ItemsElementNameSpecified => !object.Equals(itemsElementNameField, null);
	}
}
