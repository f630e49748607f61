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
	public class RoadGmGmPnts {
		private GmPntType[] gmPntField;

		private string nameField;

		private string noteField;

		public RoadGmGmPnts() {
		}

		/// <remarks/>
		[XmlElement("GmPnt", Order = 0)]
		public GmPntType[] GmPnt {
			get {
				return this.gmPntField;
			}
			set {
				this.gmPntField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string Note {
			get {
				return this.noteField;
			}
			set {
				this.noteField = value;
			}
		}
	}

}
