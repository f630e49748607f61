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
	public class Author
	{
		private XmlNode[] anyField;

		private string createdByField;

		private string createdByEmailField;

		private string companyField;

		private string companyURLField;

		private DateTime timeStampField;

		private bool timeStampFieldSpecified;

		private XmlAttribute[] anyAttrField;

		[XmlAnyElement]
		[XmlText]
		public XmlNode[] Any
		{
			get
			{
				return anyField;
			}
			set
			{
				anyField = value;
			}
		}

		[XmlAttribute]
		public string createdBy
		{
			get
			{
				return createdByField;
			}
			set
			{
				createdByField = value;
			}
		}

		[XmlAttribute]
		public string createdByEmail
		{
			get
			{
				return createdByEmailField;
			}
			set
			{
				createdByEmailField = value;
			}
		}

		[XmlAttribute]
		public string company
		{
			get
			{
				return companyField;
			}
			set
			{
				companyField = value;
			}
		}

		[XmlAttribute]
		public string companyURL
		{
			get
			{
				return companyURLField;
			}
			set
			{
				companyURLField = value;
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
	
        private string organizationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }
    }
}
