using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [XmlType(Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DesignerCategory("code")]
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
        [XmlElement(Order = 0)]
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
        [XmlElement(Order = 1)]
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
        [XmlElement("Feature", typeof(FeatureType), Order = 2)]
        [XmlElement("FieldNote", typeof(FieldNote), Order = 2)]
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
        [XmlAttribute(DataType = "IDREF")]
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
        [XmlAttribute(DataType = "IDREF")]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
                return !object.Equals((object)this.targetPointField, null);
            }
        }

        public bool OffsetValsSpecified
        {
            get
            {
                return !object.Equals((object)this.offsetValsField, null);
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals((object)this.itemsField, null);
            }
        }

        public bool setupIDSpecified
        {
            get
            {
                return !object.Equals((object)this.setupIDField, null);
            }
        }

        public bool targetSetupIDSpecified
        {
            get
            {
                return !object.Equals((object)this.targetSetupIDField, null);
            }
        }

        public bool setIDSpecified
        {
            get
            {
                return !object.Equals((object)this.setIDField, null);
            }
        }

        public bool coordGeomRefsSpecified
        {
            get
            {
                return !object.Equals((object)this.coordGeomRefsField, null);
            }
        }

        public bool alignRefSpecified
        {
            get
            {
                return !object.Equals((object)this.alignRefField, null);
            }
        }

        public bool alignStationNameSpecified
        {
            get
            {
                return !object.Equals((object)this.alignStationNameField, null);
            }
        }
    }
}
