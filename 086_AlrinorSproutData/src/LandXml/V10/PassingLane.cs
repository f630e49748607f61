namespace Alrinor.Sprout.Data.LandXml.V10
{
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class PassingLane
	{
		
		private Feature[] itemsField;
		
		private double staStartField;
		
		private bool staStartFieldSpecified;
		
		private double staEndField;
		
		private bool staEndFieldSpecified;
		
		private double beginFullWidthStaField;
		
		private bool beginFullWidthStaFieldSpecified;
		
		private double endFullWidthStaField;
		
		private bool endFullWidthStaFieldSpecified;
		
		private double widthField;
		
		private bool widthFieldSpecified;
		
		private sideofRoadType sideofRoadField;
		
		private bool sideofRoadFieldSpecified;

		[System.Xml.Serialization.XmlElementAttribute("Feature")]
		public Feature[] Items
		{
			get => itemsField;
			set => itemsField = value;
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double staStart
		{
			get
			{
				return staStartField;
			}
			set
			{
				staStartField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool staStartSpecified
		{
			get
			{
				return staStartFieldSpecified;
			}
			set
			{
				staStartFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double staEnd
		{
			get
			{
				return staEndField;
			}
			set
			{
				staEndField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool staEndSpecified
		{
			get
			{
				return staEndFieldSpecified;
			}
			set
			{
				staEndFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double beginFullWidthSta
		{
			get
			{
				return beginFullWidthStaField;
			}
			set
			{
				beginFullWidthStaField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool beginFullWidthStaSpecified
		{
			get
			{
				return beginFullWidthStaFieldSpecified;
			}
			set
			{
				beginFullWidthStaFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double endFullWidthSta
		{
			get
			{
				return endFullWidthStaField;
			}
			set
			{
				endFullWidthStaField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool endFullWidthStaSpecified
		{
			get
			{
				return endFullWidthStaFieldSpecified;
			}
			set
			{
				endFullWidthStaFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double width
		{
			get
			{
				return widthField;
			}
			set
			{
				widthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool widthSpecified
		{
			get
			{
				return widthFieldSpecified;
			}
			set
			{
				widthFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public sideofRoadType sideofRoad
		{
			get
			{
				return sideofRoadField;
			}
			set
			{
				sideofRoadField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool sideofRoadSpecified
		{
			get
			{
				return sideofRoadFieldSpecified;
			}
			set
			{
				sideofRoadFieldSpecified = value;
			}
		}
	}
}
