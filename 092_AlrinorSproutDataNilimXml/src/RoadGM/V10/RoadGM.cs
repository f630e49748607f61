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
	public class RoadGm {
		private RoadGmGmPnts[] gmPntsGrpField;

		private RoadGmAlignment[] alignmentsField;

		private RoadGmExVerticalSurfaceLine[] exVerticalSurfaceLinesField;

		private string routeNameField;

		private RoadGmClassification classificationField;

		private RoadGmDesignSpeed designSpeedField;

		private string trafficVolumeField;

		public RoadGm() {
		}

		/// <remarks/>
		[XmlArray(Order = 0)]
		[XmlArrayItem("GmPnts", IsNullable = false)]
		public RoadGmGmPnts[] GmPntsGrp {
			get {
				return this.gmPntsGrpField;
			}
			set {
				this.gmPntsGrpField = value;
			}
		}

		/// <remarks/>
		[XmlArray(Order = 1)]
		[XmlArrayItem("Alignment", IsNullable = false)]
		public RoadGmAlignment[] Alignments {
			get {
				return this.alignmentsField;
			}
			set {
				this.alignmentsField = value;
			}
		}

		/// <remarks/>
		[XmlArray(Order = 2)]
		[XmlArrayItem("ExVerticalSurfaceLine", IsNullable = false)]
		public RoadGmExVerticalSurfaceLine[] ExVerticalSurfaceLines {
			get {
				return this.exVerticalSurfaceLinesField;
			}
			set {
				this.exVerticalSurfaceLinesField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public string RouteName {
			get {
				return this.routeNameField;
			}
			set {
				this.routeNameField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public RoadGmClassification Classification {
			get {
				return this.classificationField;
			}
			set {
				this.classificationField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute]
		public RoadGmDesignSpeed DesignSpeed {
			get {
				return this.designSpeedField;
			}
			set {
				this.designSpeedField = value;
			}
		}

		/// <remarks/>
		[XmlAttribute(DataType = "integer")]
		public string TrafficVolume {
			get {
				return this.trafficVolumeField;
			}
			set {
				this.trafficVolumeField = value;
			}
		}
	}

}
