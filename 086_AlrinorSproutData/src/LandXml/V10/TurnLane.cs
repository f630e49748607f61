namespace Alrinor.Sprout.Data.LandXml.V10
{
	using System.Xml.Serialization;

	/// <summary>Defines a turn lane in a cross section feature.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class TurnLane
	{
		
		private Feature[] itemsField;
		
		private double staStartField;
		
		private bool staStartFieldSpecified;
		
		private double staEndField;
		
		private bool staEndFieldSpecified;
		
		private double beginFullWidthStaField;
		
		private bool beginFullWidthStaFieldSpecified;
		
		private double widthField;
		
		private bool widthFieldSpecified;
		
		private sideofRoadType sideofRoadField;
		
		private bool sideofRoadFieldSpecified;
		
		private turnLaneType typeField;
		
		private bool typeFieldSpecified;
		
		private laneTaperType taperTypeField;
		
		private bool taperTypeFieldSpecified;
		
		private double taperTangentLengthField;
		
		private bool taperTangentLengthFieldSpecified;

		/// <summary>Additional content for a turn lane element.</summary>
		/// <value>Holds the value of the Items selected for this turn lane.</value>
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
		/// <value>Holds the value of the staStart attribute of this turn lane.</value>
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
		/// <value>Holds the value of the staEnd attribute of this turn lane.</value>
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
		
		/// <summary>Station where the lane width is full.</summary>
		/// <value>Holds the value of the beginFullWidthSta attribute of this turn lane.</value>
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
		
		/// <summary>Define whether the <em>beginFullWidthSta</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>beginFullWidthSta</em> is used. true = use it, false = ignore it</value>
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
		
		/// <summary>Width of the turn lane.</summary>
		/// <value>Holds the value of the width attribute of this turn lane.</value>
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
		/// <value>Holds the value of the sideOfRoad attribute of this turn lane.</value>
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
		
		/// <summary>Type of turn lane.</summary>
		/// <value>Holds the value of the type attribute of this turn lane.</value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public turnLaneType type
		{
			get
			{
				return typeField;
			}
			set
			{
				typeField = value;
			}
		}
		
		/// <summary>Define whether the <em>type</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>type</em> is used. true = use it, false = ignore it</value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool typeSpecified
		{
			get
			{
				return typeFieldSpecified;
			}
			set
			{
				typeFieldSpecified = value;
			}
		}
		
		/// <summary>Defines the type of taper applied to the lane while it is not at full width.</summary>
		/// <value>Holds the value of the taperType attribute of this turn lane.</value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public laneTaperType taperType
		{
			get
			{
				return taperTypeField;
			}
			set
			{
				taperTypeField = value;
			}
		}
		
		/// <summary>Define whether the <em>taperType</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>taperType</em> is used. true = use it, false = ignore it</value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool taperTypeSpecified
		{
			get
			{
				return taperTypeFieldSpecified;
			}
			set
			{
				taperTypeFieldSpecified = value;
			}
		}
		
		/// <summary>Length at the beginning of the lane taper before the road curves.</summary>
		/// <value>Holds the value of the taperTangentLength attribute of this turn lane.</value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double taperTangentLength
		{
			get
			{
				return taperTangentLengthField;
			}
			set
			{
				taperTangentLengthField = value;
			}
		}
		
		/// <summary>Define whether the <em>taperTangentLength</em> attribute does or does not matter.</summary>
		/// <value>Specifies whether <em>taperTangentLength</em> is used. true = use it, false = ignore it</value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool taperTangentLengthSpecified
		{
			get
			{
				return taperTangentLengthFieldSpecified;
			}
			set
			{
				taperTangentLengthFieldSpecified = value;
			}
		}
	}
}
