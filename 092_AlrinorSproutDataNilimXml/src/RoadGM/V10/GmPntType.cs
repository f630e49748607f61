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
	[XmlType(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM")]
	[XmlRoot(Namespace = "http://www.nilim.go.jp/ts/main/RoadGM", IsNullable = true)]
	public class GmPntType {
		private string nameField;

		private double xField;

		private double yField;

		private double eField;

		private bool eFieldSpecified;

		private string noteField;

		public GmPntType() {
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
		public double x {
			get {
				return this.xField;
			}
			set {
				this.xField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double y {
			get {
				return this.yField;
			}
			set {
				this.yField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double E {
			get {
				return this.eField;
			}
			set {
				this.eField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool ESpecified {
			get {
				return this.eFieldSpecified;
			}
			set {
				this.eFieldSpecified = value;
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
