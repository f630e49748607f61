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
	public class GmCurveTypeCurve {
		private string nameField;

		private Direction directionField;

		private double radiusField;

		private double lengthField;

		private bool lengthFieldSpecified;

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
		public Direction Direction {
			get {
				return this.directionField;
			}
			set {
				this.directionField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Radius {
			get {
				return this.radiusField;
			}
			set {
				this.radiusField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public double Length {
			get {
				return this.lengthField;
			}
			set {
				this.lengthField = value;
			}
		}

		/// <remarks/>
		[XmlIgnore]
		public bool LengthSpecified {
			get {
				return this.lengthFieldSpecified;
			}
			set {
				this.lengthFieldSpecified = value;
			}
		}
	}

}
