using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V400
{
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
	[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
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

		private DateTime dateField;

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

		[XmlElement(Order = 0)]
		public PointType TargetPoint
		{
			get
			{
				return targetPointField;
			}
			set
			{
				targetPointField = value;
			}
		}

		[XmlElement(Order = 1)]
		public OffsetVals OffsetVals
		{
			get
			{
				return offsetValsField;
			}
			set
			{
				offsetValsField = value;
			}
		}

		[XmlElement("FieldNote", typeof(FieldNote), Order = 2)]
		[XmlElement("Feature", typeof(Feature), Order = 2)]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
			}
		}

		[XmlAttribute]
		public purposeType purpose
		{
			get
			{
				return purposeField;
			}
			set
			{
				purposeField = value;
			}
		}

		[XmlIgnore]
		public bool purposeSpecified
		{
			get
			{
				return purposeFieldSpecified;
			}
			set
			{
				purposeFieldSpecified = value;
			}
		}

		[XmlAttribute(DataType = "IDREF")]
		public string setupID
		{
			get
			{
				return setupIDField;
			}
			set
			{
				setupIDField = value;
			}
		}

		[XmlAttribute(DataType = "IDREF")]
		public string targetSetupID
		{
			get
			{
				return targetSetupIDField;
			}
			set
			{
				targetSetupIDField = value;
			}
		}

		[XmlAttribute(DataType = "IDREF")]
		public string targetSetup2ID
		{
			get
			{
				return targetSetup2IDField;
			}
			set
			{
				targetSetup2IDField = value;
			}
		}

		[XmlAttribute]
		public string setID
		{
			get
			{
				return setIDField;
			}
			set
			{
				setIDField = value;
			}
		}

		[XmlAttribute]
		public double targetHeight
		{
			get
			{
				return targetHeightField;
			}
			set
			{
				targetHeightField = value;
			}
		}

		[XmlIgnore]
		public bool targetHeightSpecified
		{
			get
			{
				return targetHeightFieldSpecified;
			}
			set
			{
				targetHeightFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double azimuth
		{
			get
			{
				return azimuthField;
			}
			set
			{
				azimuthField = value;
			}
		}

		[XmlIgnore]
		public bool azimuthSpecified
		{
			get
			{
				return azimuthFieldSpecified;
			}
			set
			{
				azimuthFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double horizDistance
		{
			get
			{
				return horizDistanceField;
			}
			set
			{
				horizDistanceField = value;
			}
		}

		[XmlIgnore]
		public bool horizDistanceSpecified
		{
			get
			{
				return horizDistanceFieldSpecified;
			}
			set
			{
				horizDistanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double vertDistance
		{
			get
			{
				return vertDistanceField;
			}
			set
			{
				vertDistanceField = value;
			}
		}

		[XmlIgnore]
		public bool vertDistanceSpecified
		{
			get
			{
				return vertDistanceFieldSpecified;
			}
			set
			{
				vertDistanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double horizAngle
		{
			get
			{
				return horizAngleField;
			}
			set
			{
				horizAngleField = value;
			}
		}

		[XmlIgnore]
		public bool horizAngleSpecified
		{
			get
			{
				return horizAngleFieldSpecified;
			}
			set
			{
				horizAngleFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double slopeDistance
		{
			get
			{
				return slopeDistanceField;
			}
			set
			{
				slopeDistanceField = value;
			}
		}

		[XmlIgnore]
		public bool slopeDistanceSpecified
		{
			get
			{
				return slopeDistanceFieldSpecified;
			}
			set
			{
				slopeDistanceFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double zenithAngle
		{
			get
			{
				return zenithAngleField;
			}
			set
			{
				zenithAngleField = value;
			}
		}

		[XmlIgnore]
		public bool zenithAngleSpecified
		{
			get
			{
				return zenithAngleFieldSpecified;
			}
			set
			{
				zenithAngleFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string equipmentUsed
		{
			get
			{
				return equipmentUsedField;
			}
			set
			{
				equipmentUsedField = value;
			}
		}

		[XmlAttribute]
		public double azimuthAccuracy
		{
			get
			{
				return azimuthAccuracyField;
			}
			set
			{
				azimuthAccuracyField = value;
			}
		}

		[XmlIgnore]
		public bool azimuthAccuracySpecified
		{
			get
			{
				return azimuthAccuracyFieldSpecified;
			}
			set
			{
				azimuthAccuracyFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distanceAccuracy
		{
			get
			{
				return distanceAccuracyField;
			}
			set
			{
				distanceAccuracyField = value;
			}
		}

		[XmlIgnore]
		public bool distanceAccuracySpecified
		{
			get
			{
				return distanceAccuracyFieldSpecified;
			}
			set
			{
				distanceAccuracyFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double angleAccuracy
		{
			get
			{
				return angleAccuracyField;
			}
			set
			{
				angleAccuracyField = value;
			}
		}

		[XmlIgnore]
		public bool angleAccuracySpecified
		{
			get
			{
				return angleAccuracyFieldSpecified;
			}
			set
			{
				angleAccuracyFieldSpecified = value;
			}
		}

		[XmlAttribute(DataType = "date")]
		public DateTime date
		{
			get
			{
				return dateField;
			}
			set
			{
				dateField = value;
			}
		}

		[XmlIgnore]
		public bool dateSpecified
		{
			get
			{
				return dateFieldSpecified;
			}
			set
			{
				dateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string distanceType
		{
			get
			{
				return distanceTypeField;
			}
			set
			{
				distanceTypeField = value;
			}
		}

		[XmlAttribute]
		public string azimuthType
		{
			get
			{
				return azimuthTypeField;
			}
			set
			{
				azimuthTypeField = value;
			}
		}

		[XmlAttribute]
		public string angleType
		{
			get
			{
				return angleTypeField;
			}
			set
			{
				angleTypeField = value;
			}
		}

		[XmlAttribute]
		public string adoptedAzimuthSurvey
		{
			get
			{
				return adoptedAzimuthSurveyField;
			}
			set
			{
				adoptedAzimuthSurveyField = value;
			}
		}

		[XmlAttribute]
		public string adoptedDistancmiviLor
		{
			get
			{
				return adoptedDistancmiviLorField;
			}
			set
			{
				adoptedDistancmiviLorField = value;
			}
		}

		[XmlAttribute]
		public string adoptedAnglmiviLor
		{
			get
			{
				return adoptedAnglmiviLorField;
			}
			set
			{
				adoptedAnglmiviLorField = value;
			}
		}

		[XmlAttribute]
		public string distanceAccClass
		{
			get
			{
				return distanceAccClassField;
			}
			set
			{
				distanceAccClassField = value;
			}
		}

		[XmlAttribute]
		public string azimuthAccClass
		{
			get
			{
				return azimuthAccClassField;
			}
			set
			{
				azimuthAccClassField = value;
			}
		}

		[XmlAttribute]
		public string angleAccClass
		{
			get
			{
				return angleAccClassField;
			}
			set
			{
				angleAccClassField = value;
			}
		}

		[XmlAttribute]
		public double azimuthAdoptionFactor
		{
			get
			{
				return azimuthAdoptionFactorField;
			}
			set
			{
				azimuthAdoptionFactorField = value;
			}
		}

		[XmlIgnore]
		public bool azimuthAdoptionFactorSpecified
		{
			get
			{
				return azimuthAdoptionFactorFieldSpecified;
			}
			set
			{
				azimuthAdoptionFactorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public double distanceAdoptionFactor
		{
			get
			{
				return distanceAdoptionFactorField;
			}
			set
			{
				distanceAdoptionFactorField = value;
			}
		}

		[XmlIgnore]
		public bool distanceAdoptionFactorSpecified
		{
			get
			{
				return distanceAdoptionFactorFieldSpecified;
			}
			set
			{
				distanceAdoptionFactorFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[XmlAttribute]
		public string desc
		{
			get
			{
				return descField;
			}
			set
			{
				descField = value;
			}
		}

		[XmlAttribute]
		public stateType state
		{
			get
			{
				return stateField;
			}
			set
			{
				stateField = value;
			}
		}

		[XmlIgnore]
		public bool stateSpecified
		{
			get
			{
				return stateFieldSpecified;
			}
			set
			{
				stateFieldSpecified = value;
			}
		}

		[XmlAttribute]
		public string oID
		{
			get
			{
				return oIDField;
			}
			set
			{
				oIDField = value;
			}
		}

		[XmlAttribute]
		public string MSLDistance
		{
			get
			{
				return mSLDistanceField;
			}
			set
			{
				mSLDistanceField = value;
			}
		}

		[XmlAttribute]
		public string spherDistance
		{
			get
			{
				return spherDistanceField;
			}
			set
			{
				spherDistanceField = value;
			}
		}

		[XmlAttribute]
		public string[] coordGeomRefs
		{
			get
			{
				return coordGeomRefsField;
			}
			set
			{
				coordGeomRefsField = value;
			}
		}

		[XmlAttribute]
		public string alignRef
		{
			get
			{
				return alignRefField;
			}
			set
			{
				alignRefField = value;
			}
		}

		[XmlAttribute]
		public string alignStationName
		{
			get
			{
				return alignStationNameField;
			}
			set
			{
				alignStationNameField = value;
			}
		}

		[XmlAttribute]
		public double alignOffset
		{
			get
			{
				return alignOffsetField;
			}
			set
			{
				alignOffsetField = value;
			}
		}

		[XmlIgnore]
		public bool alignOffsetSpecified
		{
			get
			{
				return alignOffsetFieldSpecified;
			}
			set
			{
				alignOffsetFieldSpecified = value;
			}
		}

		public bool TargetPointSpecified => targetPointField != null;

		public bool OffsetValsSpecified => offsetValsField != null;

		public bool ItemsSpecified => itemsField != null;

		public bool setupIDSpecified => setupIDField != null;

		public bool targetSetupIDSpecified => targetSetupIDField != null;

		public bool targetSetup2IDSpecified => targetSetup2IDField != null;

		public bool setIDSpecified => setIDField != null;

		public bool equipmentUsedSpecified => equipmentUsedField != null;

		public bool distanceTypeSpecified => distanceTypeField != null;

		public bool azimuthTypeSpecified => azimuthTypeField != null;

		public bool angleTypeSpecified => angleTypeField != null;

		public bool adoptedAzimuthSurveySpecified => adoptedAzimuthSurveyField != null;

		public bool adoptedDistancmiviLorSpecified => adoptedDistancmiviLorField != null;

		public bool adoptedAnglmiviLorSpecified => adoptedAnglmiviLorField != null;

		public bool distanceAccClassSpecified => distanceAccClassField != null;

		public bool azimuthAccClassSpecified => azimuthAccClassField != null;

		public bool angleAccClassSpecified => angleAccClassField != null;

		public bool nameSpecified => nameField != null;

		public bool descSpecified => descField != null;

		public bool oIDSpecified => oIDField != null;

		public bool MSLDistanceSpecified => mSLDistanceField != null;

		public bool spherDistanceSpecified => spherDistanceField != null;

		public bool coordGeomRefsSpecified => coordGeomRefsField != null;

		public bool alignRefSpecified => alignRefField != null;

		public bool alignStationNameSpecified => alignStationNameField != null;

		public ReducedObservation()
		{
			offsetValsField = new OffsetVals();
			targetPointField = new PointType();
		}
	}
}
