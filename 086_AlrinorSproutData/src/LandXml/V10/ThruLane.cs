namespace Alrinor.Sprout.Data.LandXml.V10
{
	using System.Xml.Serialization;

	/// <summary>Defines a thru lane in a cross section feature.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class ThruLane
	{
		
		private Feature[] itemsField;
		
		private double staStartField;
		
		private bool staStartFieldSpecified;
		
		private double staEndField;
		
		private bool staEndFieldSpecified;
		
		private double widthField;
		
		private bool widthFieldSpecified;
		
		private sideofRoadType sideofRoadField;
		
		private bool sideofRoadFieldSpecified;

		/// <summary>Additional content for a thru lane element.</summary>
		/// <value>Holds the value of the Items selected for this thru lane.</value>
		[System.Xml.Serialization.XmlElementAttribute("Feature")]
		public Feature[] Items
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
		
		/// <summary>Station at the start pavement taper.</summary>
		/// <value>Holds the value of the staStart attribute of this thru lane.</value>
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
		
		/// <summary>Define whether the <em>staStart</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>staStart</em> is used. true = use it, false = ignore it</value>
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
		
		/// <summary>Station of the end pavement taper.</summary>
		/// <value>Holds the value of the staEnd attribute of this thru lane.</value>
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
		
		/// <summary>Define whether the <em>staEnd</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>staEnd</em> is used. true = use it, false = ignore it</value>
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
		
		/// <summary>Width of the thru lane.</summary>
		/// <value>Holds the value of the width attribute of this thru lane.</value>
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
		
		/// <summary>Define whether the <em>width</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>width</em> is used. true = use it, false = ignore it</value>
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
		
		/// <summary>Road side where this lane is located.</summary>
		/// <value>Holds the value of the sideOfRoad attribute of this thru lane.</value>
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
		
		/// <summary>Define whether the <em>sideofRoad</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>sideofRoad</em> is used. true = use it, false = ignore it</value>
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
