using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.V11 {

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.0.30319.233")]
	[DesignerCategory("code")]
	public class Backsight {
		private PointType backsightPointField;
		private object[] itemsField;
		private string idField;
		private double azimuthField;
		private bool azimuthFieldSpecified;
		private double targetHeightField;
		private bool targetHeightFieldSpecified;
		private double circleField;
		private string setupIDField;
		[XmlElement]
		public PointType BacksightPoint {
			get {
				return this.backsightPointField;
			}
			set {
				this.backsightPointField = value;
			}
		}
		[XmlElement("Feature", typeof(Feature))]
		[XmlElement("FieldNote", typeof(FieldNote))]
		public object[] Items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
			}
		}
		[XmlAttribute(DataType = "ID")]
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		[XmlAttribute]
		public double azimuth {
			get {
				return this.azimuthField;
			}
			set {
				this.azimuthField = value;
			}
		}
		[XmlIgnore]
		public bool azimuthSpecified {
			get {
				return this.azimuthFieldSpecified;
			}
			set {
				this.azimuthFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public double targetHeight {
			get {
				return this.targetHeightField;
			}
			set {
				this.targetHeightField = value;
			}
		}
		[XmlIgnore]
		public bool targetHeightSpecified {
			get {
				return this.targetHeightFieldSpecified;
			}
			set {
				this.targetHeightFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public double circle {
			get {
				return this.circleField;
			}
			set {
				this.circleField = value;
			}
		}
		[XmlAttribute(DataType = "IDREF")]
		public string setupID {
			get {
				return this.setupIDField;
			}
			set {
				this.setupIDField = value;
			}
		}
	}
}
