namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// The source data of a surface, grouping the items it was built from.
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class SourceData
	{
		#region fields

		private object[] itemsField;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the items stored in this object.
		/// </summary>
		/// <value> An array of DataPoints, Feature, PointFiles, Contours, Boundaries, Breaklines, Chain.</value>
		[System.Xml.Serialization.XmlElement( "DataPoints", typeof( DataPoints ) )]
		[System.Xml.Serialization.XmlElement( "Feature", typeof( Feature ) )]
		[System.Xml.Serialization.XmlElement( "PointFiles", typeof( PointFiles ) )]
		[System.Xml.Serialization.XmlElement( "Contours", typeof( Contours ) )]
		[System.Xml.Serialization.XmlElement( "Boundaries", typeof( Boundaries ) )]
		[System.Xml.Serialization.XmlElement( "Breaklines", typeof( Breaklines ) )]
		[System.Xml.Serialization.XmlElement( "Chain", typeof( Chain ) )]
		public object[] Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}
		#endregion
	}
}
