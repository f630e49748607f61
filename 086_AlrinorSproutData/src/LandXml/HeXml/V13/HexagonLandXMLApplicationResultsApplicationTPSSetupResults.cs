using System.Xml.Serialization;




namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	/// <summary>
	/// <para xml:lang="en">HexagonLandXMLApplicationResultsApplicationTPSSetupResults complex type.</para>
	/// <para xml:lang="de">HexagonLandXMLApplicationResultsApplicationTPSSetupResults-Definition</para>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
	public class HexagonLandXMLApplicationResultsApplicationTPSSetupResults : ApplicationType {
		
		private string tPSSetupUniqueIDField;

		/// <summary>
		/// <para xml:lang="en">Gets or sets the TPSSetupUniqueID value.</para>
		/// <para xml:lang="de">Ruft den TPSSetupUniqueID Wert ab oder legt ihn fest.</para>
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
		public string TPSSetupUniqueID {
			get {
				return this.tPSSetupUniqueIDField;
			}
			set {
				this.tPSSetupUniqueIDField = value;
			}
		}
	}
}
