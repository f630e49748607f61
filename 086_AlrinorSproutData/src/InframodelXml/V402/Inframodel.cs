using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public class RawObservationType
    {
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

        private System.DateTime timeStampField;

        private bool timeStampFieldSpecified;

        private string alignRefField;

        private string alignStationNameField;

        private double alignOffsetField;

        private bool alignOffsetFieldSpecified;

        private double upperStadiaField;

        private bool upperStadiaFieldSpecified;

        private double rodField;

        private bool rodFieldSpecified;

        private double lowerStadiaField;

        private bool lowerStadiaFieldSpecified;

        private double circlePositionSetField;

        private bool circlePositionSetFieldSpecified;

        private observationStatusType statusField;

        private bool statusFieldSpecified;

        public RawObservationType()
        {
            this.offsetValsField = new OffsetVals();
            this.targetPointField = new PointType();
        }

        [XmlElementAttribute(Order = 0)]
        public PointType TargetPoint
        {
            get
            {
                return this.targetPointField;
            }
            set
            {
                this.targetPointField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public OffsetVals OffsetVals
        {
            get
            {
                return this.offsetValsField;
            }
            set
            {
                this.offsetValsField = value;
            }
        }

        [XmlElementAttribute("FieldNote", typeof(FieldNote), Order = 2)]
        [XmlElementAttribute("Feature", typeof(Feature), Order = 2)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "IDREF")]
        public string setupID
        {
            get
            {
                return this.setupIDField;
            }
            set
            {
                this.setupIDField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "IDREF")]
        public string targetSetupID
        {
            get
            {
                return this.targetSetupIDField;
            }
            set
            {
                this.targetSetupIDField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string setID
        {
            get
            {
                return this.setIDField;
            }
            set
            {
                this.setIDField = value;
            }
        }

        [XmlAttributeAttribute()]
        public purposeType purpose
        {
            get
            {
                return this.purposeField;
            }
            set
            {
                this.purposeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool purposeSpecified
        {
            get
            {
                return this.purposeFieldSpecified;
            }
            set
            {
                this.purposeFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double targetHeight
        {
            get
            {
                return this.targetHeightField;
            }
            set
            {
                this.targetHeightField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool targetHeightSpecified
        {
            get
            {
                return this.targetHeightFieldSpecified;
            }
            set
            {
                this.targetHeightFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double horizAngle
        {
            get
            {
                return this.horizAngleField;
            }
            set
            {
                this.horizAngleField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool horizAngleSpecified
        {
            get
            {
                return this.horizAngleFieldSpecified;
            }
            set
            {
                this.horizAngleFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double slopeDistance
        {
            get
            {
                return this.slopeDistanceField;
            }
            set
            {
                this.slopeDistanceField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool slopeDistanceSpecified
        {
            get
            {
                return this.slopeDistanceFieldSpecified;
            }
            set
            {
                this.slopeDistanceFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double zenithAngle
        {
            get
            {
                return this.zenithAngleField;
            }
            set
            {
                this.zenithAngleField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool zenithAngleSpecified
        {
            get
            {
                return this.zenithAngleFieldSpecified;
            }
            set
            {
                this.zenithAngleFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double horizDistance
        {
            get
            {
                return this.horizDistanceField;
            }
            set
            {
                this.horizDistanceField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool horizDistanceSpecified
        {
            get
            {
                return this.horizDistanceFieldSpecified;
            }
            set
            {
                this.horizDistanceFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double vertDistance
        {
            get
            {
                return this.vertDistanceField;
            }
            set
            {
                this.vertDistanceField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool vertDistanceSpecified
        {
            get
            {
                return this.vertDistanceFieldSpecified;
            }
            set
            {
                this.vertDistanceFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double azimuth
        {
            get
            {
                return this.azimuthField;
            }
            set
            {
                this.azimuthField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool azimuthSpecified
        {
            get
            {
                return this.azimuthFieldSpecified;
            }
            set
            {
                this.azimuthFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool unused
        {
            get
            {
                return this.unusedField;
            }
            set
            {
                this.unusedField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool unusedSpecified
        {
            get
            {
                return this.unusedFieldSpecified;
            }
            set
            {
                this.unusedFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool directFace
        {
            get
            {
                return this.directFaceField;
            }
            set
            {
                this.directFaceField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool directFaceSpecified
        {
            get
            {
                return this.directFaceFieldSpecified;
            }
            set
            {
                this.directFaceFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public string[] coordGeomRefs
        {
            get
            {
                return this.coordGeomRefsField;
            }
            set
            {
                this.coordGeomRefsField = value;
            }
        }

        [XmlAttributeAttribute()]
        public System.DateTime timeStamp
        {
            get
            {
                return this.timeStampField;
            }
            set
            {
                this.timeStampField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool timeStampSpecified
        {
            get
            {
                return this.timeStampFieldSpecified;
            }
            set
            {
                this.timeStampFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public string alignRef
        {
            get
            {
                return this.alignRefField;
            }
            set
            {
                this.alignRefField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string alignStationName
        {
            get
            {
                return this.alignStationNameField;
            }
            set
            {
                this.alignStationNameField = value;
            }
        }

        [XmlAttributeAttribute()]
        public double alignOffset
        {
            get
            {
                return this.alignOffsetField;
            }
            set
            {
                this.alignOffsetField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool alignOffsetSpecified
        {
            get
            {
                return this.alignOffsetFieldSpecified;
            }
            set
            {
                this.alignOffsetFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double upperStadia
        {
            get
            {
                return this.upperStadiaField;
            }
            set
            {
                this.upperStadiaField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool upperStadiaSpecified
        {
            get
            {
                return this.upperStadiaFieldSpecified;
            }
            set
            {
                this.upperStadiaFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double rod
        {
            get
            {
                return this.rodField;
            }
            set
            {
                this.rodField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool rodSpecified
        {
            get
            {
                return this.rodFieldSpecified;
            }
            set
            {
                this.rodFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double lowerStadia
        {
            get
            {
                return this.lowerStadiaField;
            }
            set
            {
                this.lowerStadiaField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool lowerStadiaSpecified
        {
            get
            {
                return this.lowerStadiaFieldSpecified;
            }
            set
            {
                this.lowerStadiaFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double circlePositionSet
        {
            get
            {
                return this.circlePositionSetField;
            }
            set
            {
                this.circlePositionSetField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool circlePositionSetSpecified
        {
            get
            {
                return this.circlePositionSetFieldSpecified;
            }
            set
            {
                this.circlePositionSetFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public observationStatusType status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool statusSpecified
        {
            get
            {
                return this.statusFieldSpecified;
            }
            set
            {
                this.statusFieldSpecified = value;
            }
        }

        public bool TargetPointSpecified
        {
            get
            {
                return !((object.Equals(this.targetPointField, null)));
            }
        }

        public bool OffsetValsSpecified
        {
            get
            {
                return !((object.Equals(this.offsetValsField, null)));
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !((this.itemsField == null));
            }
        }

        public bool setupIDSpecified
        {
            get
            {
                return !((this.setupIDField == null));
            }
        }

        public bool targetSetupIDSpecified
        {
            get
            {
                return !((object.Equals(this.targetSetupIDField, null)));
            }
        }

        public bool setIDSpecified
        {
            get
            {
                return !((object.Equals(this.setIDField, null)));
            }
        }

        public bool coordGeomRefsSpecified
        {
            get
            {
                return !((this.coordGeomRefsField == null));
            }
        }

        public bool alignRefSpecified
        {
            get
            {
                return !((this.alignRefField == null));
            }
        }

        public bool alignStationNameSpecified
        {
            get
            {
                return !((this.alignStationNameField == null));
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public class OffsetVals
    {

        private double offsetInOutField;

        private bool offsetInOutFieldSpecified;

        private double offsetLeftRightField;

        private bool offsetLeftRightFieldSpecified;

        private double offsetUpDownField;

        private bool offsetUpDownFieldSpecified;
        [XmlAttributeAttribute()]
        public double offsetInOut
        {
            get
            {
                return this.offsetInOutField;
            }
            set
            {
                this.offsetInOutField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool offsetInOutSpecified
        {
            get
            {
                return this.offsetInOutFieldSpecified;
            }
            set
            {
                this.offsetInOutFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double offsetLeftRight
        {
            get
            {
                return this.offsetLeftRightField;
            }
            set
            {
                this.offsetLeftRightField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool offsetLeftRightSpecified
        {
            get
            {
                return this.offsetLeftRightFieldSpecified;
            }
            set
            {
                this.offsetLeftRightFieldSpecified = value;
            }
        }

        [XmlAttributeAttribute()]
        public double offsetUpDown
        {
            get
            {
                return this.offsetUpDownField;
            }
            set
            {
                this.offsetUpDownField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool offsetUpDownSpecified
        {
            get
            {
                return this.offsetUpDownFieldSpecified;
            }
            set
            {
                this.offsetUpDownFieldSpecified = value;
            }
        }
    }
}
