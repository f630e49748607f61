using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.0.30319.233")]
	[DesignerCategory("code")]
	public class CgPoints
	{
		private CgPoint[] cgPointField;

		private CgPoints[] cgPoints1Field;

		private Feature[] featureField;

		private string descField;

		private string nameField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private string codeField;

		private string zoneNumberField;

		private DTMAttributeType dTMAttributeField;

		private bool dTMAttributeFieldSpecified;

		[XmlElement("CgPoint")]
		public CgPoint[] CgPoint
		{
			get
			{
				return cgPointField;
			}
			set
			{
				cgPointField = value;
			}
		}

		[XmlElement("CgPoints")]
		public CgPoints[] CgPoints1
		{
			get
			{
				return cgPoints1Field;
			}
			set
			{
				cgPoints1Field = value;
			}
		}

		[XmlElement("Feature")]
		public Feature[] Feature
		{
			get
			{
				return featureField;
			}
			set
			{
				featureField = value;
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
		public stateType state
		{
			get
			{
				return stateField;
			}
			set
			{
				stateField = value;
			}
		}

		[XmlIgnore]
		public bool stateSpecified
		{
			get
			{
				return stateFieldSpecified;
			}
			set
			{
				stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string code
		{
			get
			{
				return codeField;
			}
			set
			{
				codeField = value;
			}
		}

		[XmlAttribute(DataType = "positiveInteger")]
		public string zoneNumber
		{
			get
			{
				return zoneNumberField;
			}
			set
			{
				zoneNumberField = value;
			}
		}

		[XmlAttribute]
		public DTMAttributeType DTMAttribute
		{
			get
			{
				return dTMAttributeField;
			}
			set
			{
				dTMAttributeField = value;
			}
		}

		[XmlIgnore]
		public bool DTMAttributeSpecified
		{
			get
			{
				return dTMAttributeFieldSpecified;
			}
			set
			{
				dTMAttributeFieldSpecified = value;
			}
		}
	}
}
