namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// Describes a 2D or 3D polygon that may trim a surface. 
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class Boundary
	{
		#region fields

		private object itemField;

		private Feature[] featureField;

		private surfBndType bndTypeField;

		private bool edgeTrimField;

		private double areaField;

		private bool areaFieldSpecified;

		private string descField;

		private string nameField;

		private stateType stateField;

		private bool stateFieldSpecified;

		private ItemChoiceType itemElementNameField;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets a list of points in 2D or 3D that describes the boundary
		/// </summary>
		/// <value> The point list as a string.</value>
		[System.Xml.Serialization.XmlChoiceIdentifier( "ItemElementName" )]
		[System.Xml.Serialization.XmlElement( "PntList3D", typeof( string ) )]
		[System.Xml.Serialization.XmlElement( "PntList2D", typeof( string ) )]
		public object Item
		{
			get
			{
				return this.itemField;
			}
			set
			{
				this.itemField = value;
			}
		}

		/// <summary>
		/// Gets or sets which kind of point list, 2D or 3D, is held in Item. 
		/// </summary>
		/// <value> The name of the item element. </value>
		[System.Xml.Serialization.XmlElement( "ItemElementName" )]
		[System.Xml.Serialization.XmlIgnore]
		public ItemChoiceType ItemElementName
		{
			get
			{
				return this.itemElementNameField;
			}
			set
			{
				this.itemElementNameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the features attached to this boundary.
		/// </summary>
		/// <value> The feature. </value>
		[System.Xml.Serialization.XmlElement( "Feature" )]
		public Feature[] Feature
		{
			get
			{
				return this.featureField;
			}
			set
			{
				this.featureField = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of this boundary.
		/// </summary>
		/// <value> The type of the bounding. </value>
		[System.Xml.Serialization.XmlAttribute()]
		public surfBndType bndType
		{
			get
			{
				return this.bndTypeField;
			}
			set
			{
				this.bndTypeField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to trim the edges.
		/// </summary>
		/// <value> true if edge trim, false if not. </value>
		[System.Xml.Serialization.XmlAttribute()]
		public bool edgeTrim
		{
			get
			{
				return this.edgeTrimField;
			}
			set
			{
				this.edgeTrimField = value;
			}
		}

		/// <summary>
		/// Gets or sets the area.
		/// </summary>
		/// <value> The area. </value>
		[System.Xml.Serialization.XmlAttribute()]
		public double area
		{
			get
			{
				return this.areaField;
			}
			set
			{
				this.areaField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the area is specified.
		/// </summary>
		/// <value> true if area specified, false if not. </value>
		[System.Xml.Serialization.XmlIgnore()]
		public bool areaSpecified
		{
			get
			{
				return this.areaFieldSpecified;
			}
			set
			{
				this.areaFieldSpecified = value;
			}
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value> The description. </value>
		[System.Xml.Serialization.XmlAttribute()]
		public string desc
		{
			get
			{
				return this.descField;
			}
			set
			{
				this.descField = value;
			}
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value> The name. </value>
		[System.Xml.Serialization.XmlAttribute()]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the state of this boundary.
		/// </summary>
		/// <value> The state. </value>
		[System.Xml.Serialization.XmlAttribute()]
		public stateType state
		{
			get
			{
				return this.stateField;
			}
			set
			{
				this.stateField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the state is specified.
		/// </summary>
		/// <value> true if state specified, false if not. </value>
		[System.Xml.Serialization.XmlIgnore()]
		public bool stateSpecified
		{
			get
			{
				return this.stateFieldSpecified;
			}
			set
			{
				this.stateFieldSpecified = value;
			}
		}
		#endregion
	}
}
