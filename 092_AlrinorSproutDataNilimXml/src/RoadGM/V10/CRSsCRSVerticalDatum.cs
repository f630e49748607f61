using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10
{
	/// <remarks/>
	[GeneratedCode("System.Xml", "4.7.2116.0")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = false)]
	public class CRSsCRSVerticalDatum {
		private string stdNameField;

		private double differToTPField;

		/// <remarks/>
		[XmlAttribute]
		public string StdName {
			get {
				return this.stdNameField;
			}
			set {
				this.stdNameField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double DifferToTP {
			get {
				return this.differToTPField;
			}
			set {
				this.differToTPField = value;
			}
		}
	}

}
