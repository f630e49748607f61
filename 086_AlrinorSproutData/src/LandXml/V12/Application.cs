using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.0.30319.233")]
	[DesignerCategory("code")]
	public class Application
	{
		private object[] itemsField;

		private string[] textField;

		private string nameField;

		private string descField;

		private string manufacturerField;

		private string versionField;

		private string manufacturerURLField;

		private DateTime timeStampField;

		private bool timeStampFieldSpecified;

		private XmlAttribute[] anyAttrField;

		[XmlElement("Author", typeof(Author))]
		[XmlAnyElement]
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

		[XmlText]
		public string[] Text
		{
			get
			{
				return textField;
			}
			set
			{
				textField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[XmlAttribute]
		public string desc
		{
			get
			{
				return descField;
			}
			set
			{
				descField = value;
			}
		}

		[XmlAttribute]
		public string manufacturer
		{
			get
			{
				return manufacturerField;
			}
			set
			{
				manufacturerField = value;
			}
		}

		[XmlAttribute]
		public string version
		{
			get
			{
				return versionField;
			}
			set
			{
				versionField = value;
			}
		}

		[XmlAttribute]
		public string manufacturerURL
		{
			get
			{
				return manufacturerURLField;
			}
			set
			{
				manufacturerURLField = value;
			}
		}

		[XmlAttribute]
		public DateTime timeStamp
		{
			get
			{
				return timeStampField;
			}
			set
			{
				timeStampField = value;
			}
		}

		[XmlIgnore]
		public bool timeStampSpecified
		{
			get
			{
				return timeStampFieldSpecified;
			}
			set
			{
				timeStampFieldSpecified = value;
			}
		}

		[XmlAnyAttribute]
		public XmlAttribute[] AnyAttr
		{
			get
			{
				return anyAttrField;
			}
			set
			{
				anyAttrField = value;
			}
		}
	    }
}
