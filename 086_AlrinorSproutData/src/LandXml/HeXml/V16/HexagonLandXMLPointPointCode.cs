namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	using System.Xml.Serialization;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
	public class HexagonLandXMLPointPointCode
    {
		private AttributeType[] attributeField;

		private string codeField;

		private string codeDescField;

		private string codeInformationField;

		private string colorField;

		private string codeGroupField;

		private CodeLineworkType codeLineworkField;

		private bool codeLineworkFieldSpecified;

		[System.Xml.Serialization.XmlElementAttribute("Attribute", Order=0)]
		public AttributeType[] Attribute
		{
			get
			{
				return this.attributeField;
			}
			set
			{
				this.attributeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string code
		{
			get
			{
				return this.codeField;
			}
			set
			{
				this.codeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string codeDesc
		{
			get
			{
				return this.codeDescField;
			}
			set
			{
				this.codeDescField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string codeInformation
		{
			get
			{
				return this.codeInformationField;
			}
			set
			{
				this.codeInformationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string color
		{
			get
			{
				return this.colorField;
			}
			set
			{
				this.colorField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string codeGroup
		{
			get
			{
				return this.codeGroupField;
			}
			set
			{
				this.codeGroupField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CodeLineworkType codeLinework
		{
			get
			{
				return this.codeLineworkField;
			}
			set
			{
				this.codeLineworkField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool codeLineworkSpecified
		{
			get
			{
				return this.codeLineworkFieldSpecified;
			}
			set
			{
				this.codeLineworkFieldSpecified = value;
			}
		}

		private CodeLineworkType workTypeField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CodeLineworkType workType {
		    get {
		        return this.workTypeField;
		    }
		    set {
		        this.workTypeField = value;
		    }
		}

		private string descField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string desc {
		    get {
		        return this.descField;
		    }
		    set {
		        this.descField = value;
		    }
		}

		private bool codeTypeSpecifiedField;

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool codeTypeSpecified {
		    get {
		        return this.codeTypeSpecifiedField;
		    }
		    set {
		        this.codeTypeSpecifiedField = value;
		    }
		}

		private double codeTypeField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double codeType {
		    get {
		        return this.codeTypeField;
		    }
		    set {
		        this.codeTypeField = value;
		    }
		}

		private string noteField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string note {
		    get {
		        return this.noteField;
		    }
		    set {
		        this.noteField = value;
		    }
		}
	}
}
