using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
	/// <remarks/>
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
	[XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	public partial class HexagonLandXMLCoordinateSystemProjectionUTMProjection
	{
		private HemisphereType hemisphereField;

		private string zoneNumberField;

		/// <remarks/>
		[XmlAttribute]
		public HemisphereType hemisphere
		{
			get
			{
				return this.hemisphereField;
			}
			set
			{
				this.hemisphereField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute(DataType="integer")]
		public string zoneNumber
		{
			get
			{
				return this.zoneNumberField;
			}
			set
			{
				this.zoneNumberField = value;
			}
		}
	}
}
