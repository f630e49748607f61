namespace Alrinor.Sprout.Data.LandXml.V10
{
	/// <summary>
	/// Describes a point in a 3D coordinate system
	/// </summary>
	[System.Xml.Serialization.XmlRoot( Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false )]
	[System.CodeDom.Compiler.GeneratedCode( "System.Xml", "4.0.30319.233" )]
	[System.Serializable]
	[System.ComponentModel.DesignerCategory( "code" )]
	[System.Xml.Serialization.XmlType( AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0" )]
	public class P : PointType
	{
		#region fields

		private string idField;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the id of the point, a positive integer.
		/// </summary>
		/// <value>A string.</value>
		[System.Xml.Serialization.XmlAttribute( DataType = "positiveInteger" )]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
		#endregion
	}
}
