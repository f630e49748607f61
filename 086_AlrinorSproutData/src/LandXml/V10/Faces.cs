namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// Contains a collection of faces and optional features that describes the faces of a surface.
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class Faces
	{
		#region fields

		private string[] fField;
		private Feature[] featureField;
		private string descField;
		private string nameField;
		private stateType stateField;
		private bool stateFieldSpecified;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the faces collection.
		/// </summary>
		/// <value>An array of strings.</value>
		[System.Xml.Serialization.XmlElement( "F" )]
		public string[] F
		{
			get
			{
				return this.fField;
			}
			set
			{
				this.fField = value;
			}
		}

		/// <summary>
		/// Gets or sets an array of features associated with this object.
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
		/// Gets or sets the description of this object.
		/// </summary>
		/// <value>A string.</value>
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
		/// Gets or sets the name of this object.
		/// </summary>
		/// <value>A string</value>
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
		/// Gets or sets the state of this object.
		/// </summary>
		/// <value>A stateType.</value>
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
		/// Gets or sets a value indicating whether the state element is specified.
		/// </summary>
		/// <value>A true if stateSpecified, false if not.</value>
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
