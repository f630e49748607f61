using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	public class ReducedObservation
	{
		
		private PointType targetPointField;
		
		private OffsetVals offsetValsField;
		

		
		private object[] itemsField;
		
		private purposeType purposeField;
		
		private bool purposeFieldSpecified;
		
		private string setupIDField;
		
		private string targetSetupIDField;
		
		private string targetSetup2IDField;
		
		private string setIDField;
		
		private double targetHeightField;
		
		private bool targetHeightFieldSpecified;
		
		private double azimuthField;
		
		private bool azimuthFieldSpecified;
		
		private double horizDistanceField;
		
		private bool horizDistanceFieldSpecified;
		
		private double vertDistanceField;
		
		private bool vertDistanceFieldSpecified;
		
		private double horizAngleField;
		
		private bool horizAngleFieldSpecified;
		
		private double slopeDistanceField;
		
		private bool slopeDistanceFieldSpecified;
		
		private double zenithAngleField;
		
		private bool zenithAngleFieldSpecified;
		
		private string equipmentUsedField;
		
		private double azimuthAccuracyField;
		
		private bool azimuthAccuracyFieldSpecified;
		
		private double distanceAccuracyField;
		
		private bool distanceAccuracyFieldSpecified;
		
		private double angleAccuracyField;
		
		private bool angleAccuracyFieldSpecified;
		
		private System.DateTime dateField;
		
		private bool dateFieldSpecified;
		
		private string distanceTypeField;
		
		private string azimuthTypeField;
		
		private string angleTypeField;
		
		private string adoptedAzimuthSurveyField;
		
		private string adoptedDistancmiviLorField;
		
		private string adoptedAnglmiviLorField;
		
		private string distanceAccClassField;
		
		private string azimuthAccClassField;
		
		private string angleAccClassField;
		
		private double azimuthAdoptionFactorField;
		
		private bool azimuthAdoptionFactorFieldSpecified;
		
		private double distanceAdoptionFactorField;
		
		private bool distanceAdoptionFactorFieldSpecified;
		
		private string nameField;
		
		private string descField;
		

		
		private stateType stateField;
		
		private bool stateFieldSpecified;
		
		private string oIDField;
		
		private string mSLDistanceField;
		
		private string spherDistanceField;
		
		private string[] coordGeomRefsField;
		
		private string alignRefField;
		
		private string alignStationNameField;
		
		private double alignOffsetField;
		
		private bool alignOffsetFieldSpecified;
		
		public ReducedObservation()
		{
			this.targetPointField = null;
			this.offsetValsField = null;
		}
		
		[XmlElement(Order=0)]
		public PointType TargetPoint {
			get {
				return this.targetPointField;
			}
			set {
				this.targetPointField = value;
			}
		}
		
		[XmlElement(Order=1)]
		public OffsetVals OffsetVals {
			get {
				return this.offsetValsField;
			}
			set {
				this.offsetValsField = value;
			}
		}
		
		[XmlElement("FieldNote", typeof(FieldNote), Order=2)]
		[XmlElement("Feature", typeof(FeatureType), Order=2)]
		public object[] Items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
			}
		}
		
		[XmlAttribute()]
		public purposeType purpose {
			get {
				return this.purposeField;
			}
			set {
				this.purposeField = value;
			}
		}
		
		[XmlIgnore()]
		public bool purposeSpecified {
			get {
				return this.purposeFieldSpecified;
			}
			set {
				this.purposeFieldSpecified = value;
			}
		}
		
		[XmlAttribute(DataType="IDREF")]
		public string setupID {
			get {
				return this.setupIDField;
			}
			set {
				this.setupIDField = value;
			}
		}
		
		[XmlAttribute(DataType="IDREF")]
		public string targetSetupID {
			get {
				return this.targetSetupIDField;
			}
			set {
				this.targetSetupIDField = value;
			}
		}
		
		[XmlAttribute(DataType="IDREF")]
		public string targetSetup2ID {
			get {
				return this.targetSetup2IDField;
			}
			set {
				this.targetSetup2IDField = value;
			}
		}
		
		[XmlAttribute()]
		public string setID {
			get {
				return this.setIDField;
			}
			set {
				this.setIDField = value;
			}
		}
		
		[XmlAttribute()]
		public double targetHeight {
			get {
				return this.targetHeightField;
			}
			set {
				this.targetHeightField = value;
			}
		}
		
		[XmlIgnore()]
		public bool targetHeightSpecified {
			get {
				return this.targetHeightFieldSpecified;
			}
			set {
				this.targetHeightFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double azimuth {
			get {
				return this.azimuthField;
			}
			set {
				this.azimuthField = value;
			}
		}
		
		[XmlIgnore()]
		public bool azimuthSpecified {
			get {
				return this.azimuthFieldSpecified;
			}
			set {
				this.azimuthFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double horizDistance {
			get {
				return this.horizDistanceField;
			}
			set {
				this.horizDistanceField = value;
			}
		}
		
		[XmlIgnore()]
		public bool horizDistanceSpecified {
			get {
				return this.horizDistanceFieldSpecified;
			}
			set {
				this.horizDistanceFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double vertDistance {
			get {
				return this.vertDistanceField;
			}
			set {
				this.vertDistanceField = value;
			}
		}
		
		[XmlIgnore()]
		public bool vertDistanceSpecified {
			get {
				return this.vertDistanceFieldSpecified;
			}
			set {
				this.vertDistanceFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double horizAngle {
			get {
				return this.horizAngleField;
			}
			set {
				this.horizAngleField = value;
			}
		}
		
		[XmlIgnore()]
		public bool horizAngleSpecified {
			get {
				return this.horizAngleFieldSpecified;
			}
			set {
				this.horizAngleFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double slopeDistance {
			get {
				return this.slopeDistanceField;
			}
			set {
				this.slopeDistanceField = value;
			}
		}
		
		[XmlIgnore()]
		public bool slopeDistanceSpecified {
			get {
				return this.slopeDistanceFieldSpecified;
			}
			set {
				this.slopeDistanceFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double zenithAngle {
			get {
				return this.zenithAngleField;
			}
			set {
				this.zenithAngleField = value;
			}
		}
		
		[XmlIgnore()]
		public bool zenithAngleSpecified {
			get {
				return this.zenithAngleFieldSpecified;
			}
			set {
				this.zenithAngleFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public string equipmentUsed {
			get {
				return this.equipmentUsedField;
			}
			set {
				this.equipmentUsedField = value;
			}
		}
		
		[XmlAttribute()]
		public double azimuthAccuracy {
			get {
				return this.azimuthAccuracyField;
			}
			set {
				this.azimuthAccuracyField = value;
			}
		}
		
		[XmlIgnore()]
		public bool azimuthAccuracySpecified {
			get {
				return this.azimuthAccuracyFieldSpecified;
			}
			set {
				this.azimuthAccuracyFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double distanceAccuracy {
			get {
				return this.distanceAccuracyField;
			}
			set {
				this.distanceAccuracyField = value;
			}
		}
		
		[XmlIgnore()]
		public bool distanceAccuracySpecified {
			get {
				return this.distanceAccuracyFieldSpecified;
			}
			set {
				this.distanceAccuracyFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double angleAccuracy {
			get {
				return this.angleAccuracyField;
			}
			set {
				this.angleAccuracyField = value;
			}
		}
		
		[XmlIgnore()]
		public bool angleAccuracySpecified {
			get {
				return this.angleAccuracyFieldSpecified;
			}
			set {
				this.angleAccuracyFieldSpecified = value;
			}
		}
		
		[XmlAttribute(DataType="date")]
		public System.DateTime date {
			get {
				return this.dateField;
			}
			set {
				this.dateField = value;
			}
		}
		
		[XmlIgnore()]
		public bool dateSpecified {
			get {
				return this.dateFieldSpecified;
			}
			set {
				this.dateFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public string distanceType {
			get {
				return this.distanceTypeField;
			}
			set {
				this.distanceTypeField = value;
			}
		}
		
		[XmlAttribute()]
		public string azimuthType {
			get {
				return this.azimuthTypeField;
			}
			set {
				this.azimuthTypeField = value;
			}
		}
		
		[XmlAttribute()]
		public string angleType {
			get {
				return this.angleTypeField;
			}
			set {
				this.angleTypeField = value;
			}
		}
		
		[XmlAttribute()]
		public string adoptedAzimuthSurvey {
			get {
				return this.adoptedAzimuthSurveyField;
			}
			set {
				this.adoptedAzimuthSurveyField = value;
			}
		}
		
		[XmlAttribute()]
		public string adoptedDistancmiviLor {
			get {
				return this.adoptedDistancmiviLorField;
			}
			set {
				this.adoptedDistancmiviLorField = value;
			}
		}
		
		[XmlAttribute()]
		public string adoptedAnglmiviLor {
			get {
				return this.adoptedAnglmiviLorField;
			}
			set {
				this.adoptedAnglmiviLorField = value;
			}
		}
		
		[XmlAttribute()]
		public string distanceAccClass {
			get {
				return this.distanceAccClassField;
			}
			set {
				this.distanceAccClassField = value;
			}
		}
		
		[XmlAttribute()]
		public string azimuthAccClass {
			get {
				return this.azimuthAccClassField;
			}
			set {
				this.azimuthAccClassField = value;
			}
		}
		
		[XmlAttribute()]
		public string angleAccClass {
			get {
				return this.angleAccClassField;
			}
			set {
				this.angleAccClassField = value;
			}
		}
		
		[XmlAttribute()]
		public double azimuthAdoptionFactor {
			get {
				return this.azimuthAdoptionFactorField;
			}
			set {
				this.azimuthAdoptionFactorField = value;
			}
		}
		
		[XmlIgnore()]
		public bool azimuthAdoptionFactorSpecified {
			get {
				return this.azimuthAdoptionFactorFieldSpecified;
			}
			set {
				this.azimuthAdoptionFactorFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public double distanceAdoptionFactor {
			get {
				return this.distanceAdoptionFactorField;
			}
			set {
				this.distanceAdoptionFactorField = value;
			}
		}
		
		[XmlIgnore()]
		public bool distanceAdoptionFactorSpecified {
			get {
				return this.distanceAdoptionFactorFieldSpecified;
			}
			set {
				this.distanceAdoptionFactorFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		[XmlAttribute()]
		public string desc {
			get {
				return this.descField;
			}
			set {
				this.descField = value;
			}
		}
		
		[XmlAttribute()]
		public stateType state {
			get {
				return this.stateField;
			}
			set {
				this.stateField = value;
			}
		}
		
		[XmlIgnore()]
		public bool stateSpecified {
			get {
				return this.stateFieldSpecified;
			}
			set {
				this.stateFieldSpecified = value;
			}
		}
		
		[XmlAttribute()]
		public string oID {
			get {
				return this.oIDField;
			}
			set {
				this.oIDField = value;
			}
		}
		
		[XmlAttribute()]
		public string MSLDistance {
			get {
				return this.mSLDistanceField;
			}
			set {
				this.mSLDistanceField = value;
			}
		}
		
		[XmlAttribute()]
		public string spherDistance {
			get {
				return this.spherDistanceField;
			}
			set {
				this.spherDistanceField = value;
			}
		}
		
		[XmlAttribute()]
		public string[] coordGeomRefs {
			get {
				return this.coordGeomRefsField;
			}
			set {
				this.coordGeomRefsField = value;
			}
		}
		
		[XmlAttribute()]
		public string alignRef {
			get {
				return this.alignRefField;
			}
			set {
				this.alignRefField = value;
			}
		}
		
		[XmlAttribute()]
		public string alignStationName {
			get {
				return this.alignStationNameField;
			}
			set {
				this.alignStationNameField = value;
			}
		}
		
		[XmlAttribute()]
		public double alignOffset {
			get {
				return this.alignOffsetField;
			}
			set {
				this.alignOffsetField = value;
			}
		}
		
		[XmlIgnore()]
		public bool alignOffsetSpecified {
			get {
				return this.alignOffsetFieldSpecified;
			}
			set {
				this.alignOffsetFieldSpecified = value;
			}
		}

		public bool TargetPointSpecified { get { return this.targetPointField != null; } }

		public bool OffsetValsSpecified { get { return this.offsetValsField != null; } }

		public bool ItemsSpecified { get { return this.itemsField != null; } }

		public bool setupIDSpecified { get { return this.setupIDField != null; } }

		public bool targetSetupIDSpecified { get { return this.targetSetupIDField != null; } }

		public bool targetSetup2IDSpecified { get { return this.targetSetup2IDField != null; } }

		public bool setIDSpecified { get { return this.setIDField != null; } }

		public bool equipmentUsedSpecified { get { return this.equipmentUsedField != null; } }

		public bool distanceTypeSpecified { get { return this.distanceTypeField != null; } }

		public bool azimuthTypeSpecified { get { return this.azimuthTypeField != null; } }

		public bool angleTypeSpecified { get { return this.angleTypeField != null; } }

		public bool adoptedAzimuthSurveySpecified { get { return this.adoptedAzimuthSurveyField != null; } }

		public bool adoptedDistancmiviLorSpecified { get { return this.adoptedDistancmiviLorField != null; } }

		public bool adoptedAnglmiviLorSpecified { get { return this.adoptedAnglmiviLorField != null; } }

		public bool distanceAccClassSpecified { get { return this.distanceAccClassField != null; } }

		public bool azimuthAccClassSpecified { get { return this.azimuthAccClassField != null; } }

		public bool angleAccClassSpecified { get { return this.angleAccClassField != null; } }

		public bool nameSpecified { get { return this.nameField != null; } }

		public bool descSpecified { get { return this.descField != null; } }

		public bool oIDSpecified { get { return this.oIDField != null; } }

		public bool MSLDistanceSpecified { get { return this.mSLDistanceField != null; } }

		public bool spherDistanceSpecified { get { return this.spherDistanceField != null; } }

		public bool coordGeomRefsSpecified { get { return this.coordGeomRefsField != null; } }

		public bool alignRefSpecified { get { return this.alignRefField != null; } }

		public bool alignStationNameSpecified { get { return this.alignStationNameField != null; } }
	}
}
