namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// The definition of a surface is described by its faces, created from initial points.
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class Definition
	{
		#region fields

		private P[] pntsField;
		private Faces[] facesField;
		private Feature[] featureField;
		private surfTypeEnum surfTypeField;
		private double area2DSurfField;
		private bool area2DSurfFieldSpecified;
		private double area3DSurfField;
		private bool area3DSurfFieldSpecified;
		private double elevMaxField;
		private bool elevMaxFieldSpecified;
		private double elevMinField;
		private bool elevMinFieldSpecified;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the points contained in this surface definition.
		/// </summary>
		/// <value>An array of points/P.</value>
		[System.Xml.Serialization.XmlArray()]
		[System.Xml.Serialization.XmlArrayItem( "P", IsNullable = false )]
		public P[] Pnts
		{
			get
			{
				return this.pntsField;
			}
			set
			{
				this.pntsField = value;
			}
		}

		/// <summary>
		/// Gets or sets the faces contained in this surface definition.
		/// </summary>
		/// <value>An array of faces/Faces.</value>
		[System.Xml.Serialization.XmlElement( "Faces" )]
		public Faces[] Faces
		{
			get
			{
				return this.facesField;
			}
			set
			{
				this.facesField = value;
			}
		}

		/// <summary>
		/// Gets or sets the features contained in this surface definition.
		/// </summary>
		/// <value>An array of features/Feature.</value>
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
		/// Gets or sets the type of this surface.
		/// </summary>
		/// <value>A surfTypeEnum value.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public surfTypeEnum surfType
		{
			get
			{
				return this.surfTypeField;
			}
			set
			{
				this.surfTypeField = value;
			}
		}

		/// <summary>
		/// Gets or sets the 2D area of this surface.
		/// </summary>
		/// <value>A double.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public double area2DSurf
		{
			get
			{
				return this.area2DSurfField;
			}
			set
			{
				this.area2DSurfField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the 2D area is specified.
		/// </summary>
		/// <value>A true if area2DSurfSpecified, false if not.</value>
		[System.Xml.Serialization.XmlIgnore()]
		public bool area2DSurfSpecified
		{
			get
			{
				return this.area2DSurfFieldSpecified;
			}
			set
			{
				this.area2DSurfFieldSpecified = value;
			}
		}

		/// <summary>
		/// Gets or sets the 3D area of this surface.
		/// </summary>
		/// <value>A double.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public double area3DSurf
		{
			get
			{
				return this.area3DSurfField;
			}
			set
			{
				this.area3DSurfField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the 3D area value is specified.
		/// </summary>
		/// <value>A true if area3DSurfSpecified, false if not.</value>
		[System.Xml.Serialization.XmlIgnore()]
		public bool area3DSurfSpecified
		{
			get
			{
				return this.area3DSurfFieldSpecified;
			}
			set
			{
				this.area3DSurfFieldSpecified = value;
			}
		}

		/// <summary>
		/// Gets or sets the elevation max of this surface.
		/// </summary>
		/// <value>A double.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public double elevMax
		{
			get
			{
				return this.elevMaxField;
			}
			set
			{
				this.elevMaxField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the elevation max of this surface is specified.
		/// </summary>
		/// <value>A true if elevMaxSpecified, false if not.</value>
		[System.Xml.Serialization.XmlIgnore()]
		public bool elevMaxSpecified
		{
			get
			{
				return this.elevMaxFieldSpecified;
			}
			set
			{
				this.elevMaxFieldSpecified = value;
			}
		}

		/// <summary>
		/// Gets or sets the elevation min of this surface.
		/// </summary>
		/// <value>A double.</value>
		[System.Xml.Serialization.XmlAttribute()]
		public double elevMin
		{
			get
			{
				return this.elevMinField;
			}
			set
			{
				this.elevMinField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the elevation min of this surface is specified.
		/// </summary>
		/// <value>A true if elevMinSpecified, false if not.</value>
		[System.Xml.Serialization.XmlIgnore()]
		public bool elevMinSpecified
		{
			get
			{
				return this.elevMinFieldSpecified;
			}
			set
			{
				this.elevMinFieldSpecified = value;
			}
		}
		#endregion
	}
}
