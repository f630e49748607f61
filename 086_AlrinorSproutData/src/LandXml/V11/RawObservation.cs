using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.V11 {

	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.1")]
	[XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
	[GeneratedCode("System.Xml", "4.0.30319.233")]
	public class RawObservation {
		private PointType targetPointField;
		private OffsetVals offsetValsField;
		private object[] itemsField;
		private string setupIDField;
		private string targetSetupIDField;
		private string setIDField;
		private purposeType purposeField;
		private bool purposeFieldSpecified;
		private double targetHeightField;
		private bool targetHeightFieldSpecified;
		private double horizAngleField;
		private bool horizAngleFieldSpecified;
		private double slopeDistanceField;
		private bool slopeDistanceFieldSpecified;
		private double zenithAngleField;
		private bool zenithAngleFieldSpecified;
		private double horizDistanceField;
		private bool horizDistanceFieldSpecified;
		private double vertDistanceField;
		private bool vertDistanceFieldSpecified;
		private double azimuthField;
		private bool azimuthFieldSpecified;
		private bool unusedField;
		private bool unusedFieldSpecified;
		private bool directFaceField;
		private bool directFaceFieldSpecified;
		private string[] coordGeomRefsField;
		private DateTime timeStampField;
		private bool timeStampFieldSpecified;
		[XmlElement]
		public PointType TargetPoint {
			get {
				return this.targetPointField;
			}
			set {
				this.targetPointField = value;
			}
		}
		[XmlElement]
		public OffsetVals OffsetVals {
			get {
				return this.offsetValsField;
			}
			set {
				this.offsetValsField = value;
			}
		}
		[XmlElement("FieldNote", typeof(FieldNote))]
		[XmlElement("Feature", typeof(Feature))]
		public object[] Items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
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
		[XmlAttribute(DataType = "IDREF")]
		public string targetSetupID {
			get {
				return this.targetSetupIDField;
			}
			set {
				this.targetSetupIDField = value;
			}
		}
		[XmlAttribute]
		public string setID {
			get {
				return this.setIDField;
			}
			set {
				this.setIDField = value;
			}
		}
		[XmlAttribute]
		public purposeType purpose {
			get {
				return this.purposeField;
			}
			set {
				this.purposeField = value;
			}
		}
		[XmlIgnore]
		public bool purposeSpecified {
			get {
				return this.purposeFieldSpecified;
			}
			set {
				this.purposeFieldSpecified = value;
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
		public double horizAngle {
			get {
				return this.horizAngleField;
			}
			set {
				this.horizAngleField = value;
			}
		}
		[XmlIgnore]
		public bool horizAngleSpecified {
			get {
				return this.horizAngleFieldSpecified;
			}
			set {
				this.horizAngleFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public double slopeDistance {
			get {
				return this.slopeDistanceField;
			}
			set {
				this.slopeDistanceField = value;
			}
		}
		[XmlIgnore]
		public bool slopeDistanceSpecified {
			get {
				return this.slopeDistanceFieldSpecified;
			}
			set {
				this.slopeDistanceFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public double zenithAngle {
			get {
				return this.zenithAngleField;
			}
			set {
				this.zenithAngleField = value;
			}
		}
		[XmlIgnore]
		public bool zenithAngleSpecified {
			get {
				return this.zenithAngleFieldSpecified;
			}
			set {
				this.zenithAngleFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public double horizDistance {
			get {
				return this.horizDistanceField;
			}
			set {
				this.horizDistanceField = value;
			}
		}
		[XmlIgnore]
		public bool horizDistanceSpecified {
			get {
				return this.horizDistanceFieldSpecified;
			}
			set {
				this.horizDistanceFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public double vertDistance {
			get {
				return this.vertDistanceField;
			}
			set {
				this.vertDistanceField = value;
			}
		}
		[XmlIgnore]
		public bool vertDistanceSpecified {
			get {
				return this.vertDistanceFieldSpecified;
			}
			set {
				this.vertDistanceFieldSpecified = value;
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
		public bool unused {
			get {
				return this.unusedField;
			}
			set {
				this.unusedField = value;
			}
		}
		[XmlIgnore]
		public bool unusedSpecified {
			get {
				return this.unusedFieldSpecified;
			}
			set {
				this.unusedFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public bool directFace {
			get {
				return this.directFaceField;
			}
			set {
				this.directFaceField = value;
			}
		}
		[XmlIgnore]
		public bool directFaceSpecified {
			get {
				return this.directFaceFieldSpecified;
			}
			set {
				this.directFaceFieldSpecified = value;
			}
		}
		[XmlAttribute]
		public string[] coordGeomRefs {
			get {
				return this.coordGeomRefsField;
			}
			set {
				this.coordGeomRefsField = value;
			}
		}
		[XmlAttribute]
		public DateTime timeStamp {
			get {
				return this.timeStampField;
			}
			set {
				this.timeStampField = value;
			}
		}
		[XmlIgnore]
		public bool timeStampSpecified {
			get {
				return this.timeStampFieldSpecified;
			}
			set {
				this.timeStampFieldSpecified = value;
			}
		}
	}
}
