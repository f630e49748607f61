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
	public class RoadGmAlignment {
		private RoadGmAlignmentHorizontal horizontalField;

		private RoadGmAlignmentVertical[] verticalField;

		private string nameField;

		private string refCRSField;

		private string noteField;

		public RoadGmAlignment() {
		}

		/// <remarks/>
		[XmlElement(Order = 0)]
		public RoadGmAlignmentHorizontal Horizontal {
			get {
				return this.horizontalField;
			}
			set {
				this.horizontalField = value;
			}
		}

		/// <remarks/>
		[XmlElement("Vertical", Order = 1)]
		public RoadGmAlignmentVertical[] Vertical {
			get {
				return this.verticalField;
			}
			set {
				this.verticalField = value;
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
		public string RefCRS {
			get {
				return this.refCRSField;
			}
			set {
				this.refCRSField = value;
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
