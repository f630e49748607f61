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
	public class CRSsCRS {
		private CRSsCRSGeodeticDatum geodeticDatumField;

		private CRSsCRSVerticalDatum verticalDatumField;

		private CRSsCRSHorizontalCoordinateSystem horizontalCoordinateSystemField;

		private CRSsCRSVerticalCoordinateSystem verticalCoordinateSystemField;

		private string remarkField;

		private string cRSNameField;

		public CRSsCRS() {
			this.verticalCoordinateSystemField = CRSsCRSVerticalCoordinateSystem.Orthometric;
		}

		/// <remarks/>
		[XmlElement(Order = 0)]
		public CRSsCRSGeodeticDatum GeodeticDatum {
			get {
				return this.geodeticDatumField;
			}
			set {
				this.geodeticDatumField = value;
			}
		}

		/// <remarks/>
		[XmlElement(Order = 1)]
		public CRSsCRSVerticalDatum VerticalDatum {
			get {
				return this.verticalDatumField;
			}
			set {
				this.verticalDatumField = value;
			}
		}

		/// <remarks/>
		[XmlElement(Order = 2)]
		public CRSsCRSHorizontalCoordinateSystem HorizontalCoordinateSystem {
			get {
				return this.horizontalCoordinateSystemField;
			}
			set {
				this.horizontalCoordinateSystemField = value;
			}
		}

		/// <remarks/>
		[XmlElement(Order = 3)]
		public CRSsCRSVerticalCoordinateSystem VerticalCoordinateSystem {
			get {
				return this.verticalCoordinateSystemField;
			}
			set {
				this.verticalCoordinateSystemField = value;
			}
		}

		/// <remarks/>
		[XmlElement(Order = 4)]
		public string Remark {
			get {
				return this.remarkField;
			}
			set {
				this.remarkField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string CRSName {
			get {
				return this.cRSNameField;
			}
			set {
				this.cRSNameField = value;
			}
		}
	}

}
