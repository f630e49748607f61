namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// Container for one or more boundaries and their features.
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class Boundaries
	{
		#region fields

		private Boundary[] boundaryField;
		private Feature[] featureField;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the boundaries stored in this Boundaries object.
		/// </summary>
		/// <value> The boundary.</value>
		[System.Xml.Serialization.XmlElement( "Boundary" )]
		public Boundary[] Boundary
		{
			get
			{
				return this.boundaryField;
			}
			set
			{
				this.boundaryField = value;
			}
		}

		/// <summary>
		/// Gets or sets the features attached to this Boundaries object.
		/// </summary>
		/// <value> The feature.</value>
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
		#endregion
	}
}
