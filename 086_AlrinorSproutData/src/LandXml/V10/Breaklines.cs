namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// Container of breaklines, retaining walls and features.
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class Breaklines
	{
		#region fields

		private Breakline[] breaklineField;

		private RetWall[] retWallField;

		private Feature[] featureField;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the breaklines.
		/// </summary>
		/// <value> The breakline. </value>
		[System.Xml.Serialization.XmlElement( "Breakline" )]
		public Breakline[] Breakline
		{
			get
			{
				return this.breaklineField;
			}
			set
			{
				this.breaklineField = value;
			}
		}

		/// <summary>
		/// Gets or sets the ret walls.
		/// </summary>
		/// <value> The ret wall. </value>
		[System.Xml.Serialization.XmlElement( "RetWall" )]
		public RetWall[] RetWall
		{
			get
			{
				return this.retWallField;
			}
			set
			{
				this.retWallField = value;
			}
		}

		/// <summary>
		/// Gets or sets the features.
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
		#endregion
	}
}
