namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	using System.Xml.Serialization;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
	public class StationResultsType
	{
		
		private string stdDevNorthField;
		
		private string stdDevEastField;
		
		private string stdDevHgtField;
		/// <summary>
		/// Initializes a new instance of the <see cref = "StationResultsType" />
		///     class.
		/// </summary>
		public StationResultsType()
		{
		}
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevNorth
		{
			get
			{
				return this.stdDevNorthField;
			}
			set
			{
				this.stdDevNorthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevEast
		{
			get
			{
				return this.stdDevEastField;
			}
			set
			{
				this.stdDevEastField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string stdDevHgt
		{
			get
			{
				return this.stdDevHgtField;
			}
			set
			{
				this.stdDevHgtField = value;
			}
		}
	}
}
