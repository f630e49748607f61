using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerRail : RoadRunnerCommon
    {
        private string rRRailJobNameField;
        private double railCurrentCantField;
        private bool railCurrentCantFieldSpecified;
        private double railCurrentHeightDiffCantField;
        private bool railCurrentHeightDiffCantFieldSpecified;
        private double railCurrentOffsetCantField;
        private bool railCurrentOffsetCantFieldSpecified;
        private double railDesignCantMeasuredChainageField;
        private bool railDesignCantMeasuredChainageFieldSpecified;
        private double railHeightDiffSelectedRailField;
        private bool railHeightDiffSelectedRailFieldSpecified;
        private double railHeightDiffLeftRailField;
        private bool railHeightDiffLeftRailFieldSpecified;
        private double railHeightDiffLowerRailField;
        private bool railHeightDiffLowerRailFieldSpecified;
        private double railHeightDiffRightRailField;
        private bool railHeightDiffRightRailFieldSpecified;
        private double railHeightLowerRailField;
        private bool railHeightLowerRailFieldSpecified;
        private double railMeasuredCantField;
        private bool railMeasuredCantFieldSpecified;
        private double railNominalGaugeField;
        private bool railNominalGaugeFieldSpecified;
        private double railOffsetLeftRailField;
        private bool railOffsetLeftRailFieldSpecified;
        private double railOffsetRightRailField;
        private bool railOffsetRightRailFieldSpecified;
        private double railOffsetSelectedRailField;
        private bool railOffsetSelectedRailFieldSpecified;
        private double railPendularAngleCurrentField;
        private bool railPendularAngleCurrentFieldSpecified;
        private double railPendularAngleDefinedField;
        private bool railPendularAngleDefinedFieldSpecified;
        private double railPendularLengthDefinedField;
        private bool railPendularLengthDefinedFieldSpecified;
        private string railTaskField;
        private string railReflectorHtTypeField;
        private string railSelectedRailField;
        private double railDefSuperElvBaseField;
        private bool railDefSuperElvBaseFieldSpecified;
        private double railActCantDesignField;
        private bool railActCantDesignFieldSpecified;
        private double railDefPendHosField;
        private bool railDefPendHosFieldSpecified;
        private double railActPendHoseField;
        private bool railActPendHoseFieldSpecified;
        private double railActCantDiffField;
        private bool railActCantDiffFieldSpecified;
        private string railRefFixPointField;
        private string railTrackTypeField;
        private string railTrackDefField;
        private string railLeftIDField;
        private string railRightIDField;
        private string railChainageCentreLineIDField;
        private string railChainageCalculationMethodField;
        private double railMeasuredClOffsetLeftRailField;
        private bool railMeasuredClOffsetLeftRailFieldSpecified;
        private double railMeasuredHeightLeftRailField;
        private bool railMeasuredHeightLeftRailFieldSpecified;
        private double railMeasuredClOffsetRightRailField;
        private bool railMeasuredClOffsetRightRailFieldSpecified;
        private double railMeasuredHeightRightRailField;
        private bool railMeasuredHeightRightRailFieldSpecified;
        private double railMeasuredGaugeField;
        private bool railMeasuredGaugeFieldSpecified;
        private double railGaugeDevicePoleOffsetField;
        private bool railGaugeDevicePoleOffsetFieldSpecified;
        private double railGaugeDevicePoleHeightField;
        private bool railGaugeDevicePoleHeightFieldSpecified;
        private double roadVerticalAlignmentSquareOffsetField;
        private bool roadVerticalAlignmentSquareOffsetFieldSpecified;
        private double roadLengthVerticalAlignmentField;
        private bool roadLengthVerticalAlignmentFieldSpecified;

        [XmlAttribute]
        public string RRRailJobName
        {
            get
            {
                return rRRailJobNameField;
            }
            set
            {
                rRRailJobNameField = value;
            }
        }

        [XmlAttribute]
        public double RailCurrentCant
        {
            get
            {
                return railCurrentCantField;
            }
            set
            {
                railCurrentCantField = value;
            }
        }

        [XmlIgnore]
        public bool RailCurrentCantSpecified
        {
            get
            {
                return railCurrentCantFieldSpecified;
            }
            set
            {
                railCurrentCantFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailCurrentHeightDiffCant
        {
            get
            {
                return railCurrentHeightDiffCantField;
            }
            set
            {
                railCurrentHeightDiffCantField = value;
            }
        }

        [XmlIgnore]
        public bool RailCurrentHeightDiffCantSpecified
        {
            get
            {
                return railCurrentHeightDiffCantFieldSpecified;
            }
            set
            {
                railCurrentHeightDiffCantFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailCurrentOffsetCant
        {
            get
            {
                return railCurrentOffsetCantField;
            }
            set
            {
                railCurrentOffsetCantField = value;
            }
        }

        [XmlIgnore]
        public bool RailCurrentOffsetCantSpecified
        {
            get
            {
                return railCurrentOffsetCantFieldSpecified;
            }
            set
            {
                railCurrentOffsetCantFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailDesignCantMeasuredChainage
        {
            get
            {
                return railDesignCantMeasuredChainageField;
            }
            set
            {
                railDesignCantMeasuredChainageField = value;
            }
        }

        [XmlIgnore]
        public bool RailDesignCantMeasuredChainageSpecified
        {
            get
            {
                return railDesignCantMeasuredChainageFieldSpecified;
            }
            set
            {
                railDesignCantMeasuredChainageFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailHeightDiffSelectedRail
        {
            get
            {
                return railHeightDiffSelectedRailField;
            }
            set
            {
                railHeightDiffSelectedRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailHeightDiffSelectedRailSpecified
        {
            get
            {
                return railHeightDiffSelectedRailFieldSpecified;
            }
            set
            {
                railHeightDiffSelectedRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailHeightDiffLeftRail
        {
            get
            {
                return railHeightDiffLeftRailField;
            }
            set
            {
                railHeightDiffLeftRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailHeightDiffLeftRailSpecified
        {
            get
            {
                return railHeightDiffLeftRailFieldSpecified;
            }
            set
            {
                railHeightDiffLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailHeightDiffLowerRail
        {
            get
            {
                return railHeightDiffLowerRailField;
            }
            set
            {
                railHeightDiffLowerRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailHeightDiffLowerRailSpecified
        {
            get
            {
                return railHeightDiffLowerRailFieldSpecified;
            }
            set
            {
                railHeightDiffLowerRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailHeightDiffRightRail
        {
            get
            {
                return railHeightDiffRightRailField;
            }
            set
            {
                railHeightDiffRightRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailHeightDiffRightRailSpecified
        {
            get
            {
                return railHeightDiffRightRailFieldSpecified;
            }
            set
            {
                railHeightDiffRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailHeightLowerRail
        {
            get
            {
                return railHeightLowerRailField;
            }
            set
            {
                railHeightLowerRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailHeightLowerRailSpecified
        {
            get
            {
                return railHeightLowerRailFieldSpecified;
            }
            set
            {
                railHeightLowerRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailMeasuredCant
        {
            get
            {
                return railMeasuredCantField;
            }
            set
            {
                railMeasuredCantField = value;
            }
        }

        [XmlIgnore]
        public bool RailMeasuredCantSpecified
        {
            get
            {
                return railMeasuredCantFieldSpecified;
            }
            set
            {
                railMeasuredCantFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailNominalGauge
        {
            get
            {
                return railNominalGaugeField;
            }
            set
            {
                railNominalGaugeField = value;
            }
        }

        [XmlIgnore]
        public bool RailNominalGaugeSpecified
        {
            get
            {
                return railNominalGaugeFieldSpecified;
            }
            set
            {
                railNominalGaugeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailOffsetLeftRail
        {
            get
            {
                return railOffsetLeftRailField;
            }
            set
            {
                railOffsetLeftRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailOffsetLeftRailSpecified
        {
            get
            {
                return railOffsetLeftRailFieldSpecified;
            }
            set
            {
                railOffsetLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailOffsetRightRail
        {
            get
            {
                return railOffsetRightRailField;
            }
            set
            {
                railOffsetRightRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailOffsetRightRailSpecified
        {
            get
            {
                return railOffsetRightRailFieldSpecified;
            }
            set
            {
                railOffsetRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailOffsetSelectedRail
        {
            get
            {
                return railOffsetSelectedRailField;
            }
            set
            {
                railOffsetSelectedRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailOffsetSelectedRailSpecified
        {
            get
            {
                return railOffsetSelectedRailFieldSpecified;
            }
            set
            {
                railOffsetSelectedRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailPendularAngleCurrent
        {
            get
            {
                return railPendularAngleCurrentField;
            }
            set
            {
                railPendularAngleCurrentField = value;
            }
        }

        [XmlIgnore]
        public bool RailPendularAngleCurrentSpecified
        {
            get
            {
                return railPendularAngleCurrentFieldSpecified;
            }
            set
            {
                railPendularAngleCurrentFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailPendularAngleDefined
        {
            get
            {
                return railPendularAngleDefinedField;
            }
            set
            {
                railPendularAngleDefinedField = value;
            }
        }

        [XmlIgnore]
        public bool RailPendularAngleDefinedSpecified
        {
            get
            {
                return railPendularAngleDefinedFieldSpecified;
            }
            set
            {
                railPendularAngleDefinedFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailPendularLengthDefined
        {
            get
            {
                return railPendularLengthDefinedField;
            }
            set
            {
                railPendularLengthDefinedField = value;
            }
        }

        [XmlIgnore]
        public bool RailPendularLengthDefinedSpecified
        {
            get
            {
                return railPendularLengthDefinedFieldSpecified;
            }
            set
            {
                railPendularLengthDefinedFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string RailTask
        {
            get
            {
                return railTaskField;
            }
            set
            {
                railTaskField = value;
            }
        }

        [XmlAttribute]
        public string RailReflectorHtType
        {
            get
            {
                return railReflectorHtTypeField;
            }
            set
            {
                railReflectorHtTypeField = value;
            }
        }

        [XmlAttribute]
        public string RailSelectedRail
        {
            get
            {
                return railSelectedRailField;
            }
            set
            {
                railSelectedRailField = value;
            }
        }

        [XmlAttribute]
        public double RailDefSuperElvBase
        {
            get
            {
                return railDefSuperElvBaseField;
            }
            set
            {
                railDefSuperElvBaseField = value;
            }
        }

        [XmlIgnore]
        public bool RailDefSuperElvBaseSpecified
        {
            get
            {
                return railDefSuperElvBaseFieldSpecified;
            }
            set
            {
                railDefSuperElvBaseFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailActCantDesign
        {
            get
            {
                return railActCantDesignField;
            }
            set
            {
                railActCantDesignField = value;
            }
        }

        [XmlIgnore]
        public bool RailActCantDesignSpecified
        {
            get
            {
                return railActCantDesignFieldSpecified;
            }
            set
            {
                railActCantDesignFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailDefPendHos
        {
            get
            {
                return railDefPendHosField;
            }
            set
            {
                railDefPendHosField = value;
            }
        }

        [XmlIgnore]
        public bool RailDefPendHosSpecified
        {
            get
            {
                return railDefPendHosFieldSpecified;
            }
            set
            {
                railDefPendHosFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailActPendHose
        {
            get
            {
                return railActPendHoseField;
            }
            set
            {
                railActPendHoseField = value;
            }
        }

        [XmlIgnore]
        public bool RailActPendHoseSpecified
        {
            get
            {
                return railActPendHoseFieldSpecified;
            }
            set
            {
                railActPendHoseFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailActCantDiff
        {
            get
            {
                return railActCantDiffField;
            }
            set
            {
                railActCantDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RailActCantDiffSpecified
        {
            get
            {
                return railActCantDiffFieldSpecified;
            }
            set
            {
                railActCantDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string RailRefFixPoint
        {
            get
            {
                return railRefFixPointField;
            }
            set
            {
                railRefFixPointField = value;
            }
        }

        [XmlAttribute]
        public string RailTrackType
        {
            get
            {
                return railTrackTypeField;
            }
            set
            {
                railTrackTypeField = value;
            }
        }

        [XmlAttribute]
        public string RailTrackDef
        {
            get
            {
                return railTrackDefField;
            }
            set
            {
                railTrackDefField = value;
            }
        }

        [XmlAttribute]
        public string RailLeftID
        {
            get
            {
                return railLeftIDField;
            }
            set
            {
                railLeftIDField = value;
            }
        }

        [XmlAttribute]
        public string RailRightID
        {
            get
            {
                return railRightIDField;
            }
            set
            {
                railRightIDField = value;
            }
        }

        [XmlAttribute]
        public string RailChainageCentreLineID
        {
            get
            {
                return railChainageCentreLineIDField;
            }
            set
            {
                railChainageCentreLineIDField = value;
            }
        }

        [XmlAttribute]
        public string RailChainageCalculationMethod
        {
            get
            {
                return railChainageCalculationMethodField;
            }
            set
            {
                railChainageCalculationMethodField = value;
            }
        }

        [XmlAttribute]
        public double RailMeasuredClOffsetLeftRail
        {
            get
            {
                return railMeasuredClOffsetLeftRailField;
            }
            set
            {
                railMeasuredClOffsetLeftRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailMeasuredClOffsetLeftRailSpecified
        {
            get
            {
                return railMeasuredClOffsetLeftRailFieldSpecified;
            }
            set
            {
                railMeasuredClOffsetLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailMeasuredHeightLeftRail
        {
            get
            {
                return railMeasuredHeightLeftRailField;
            }
            set
            {
                railMeasuredHeightLeftRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailMeasuredHeightLeftRailSpecified
        {
            get
            {
                return railMeasuredHeightLeftRailFieldSpecified;
            }
            set
            {
                railMeasuredHeightLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailMeasuredClOffsetRightRail
        {
            get
            {
                return railMeasuredClOffsetRightRailField;
            }
            set
            {
                railMeasuredClOffsetRightRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailMeasuredClOffsetRightRailSpecified
        {
            get
            {
                return railMeasuredClOffsetRightRailFieldSpecified;
            }
            set
            {
                railMeasuredClOffsetRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailMeasuredHeightRightRail
        {
            get
            {
                return railMeasuredHeightRightRailField;
            }
            set
            {
                railMeasuredHeightRightRailField = value;
            }
        }

        [XmlIgnore]
        public bool RailMeasuredHeightRightRailSpecified
        {
            get
            {
                return railMeasuredHeightRightRailFieldSpecified;
            }
            set
            {
                railMeasuredHeightRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailMeasuredGauge
        {
            get
            {
                return railMeasuredGaugeField;
            }
            set
            {
                railMeasuredGaugeField = value;
            }
        }

        [XmlIgnore]
        public bool RailMeasuredGaugeSpecified
        {
            get
            {
                return railMeasuredGaugeFieldSpecified;
            }
            set
            {
                railMeasuredGaugeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailGaugeDevicePoleOffset
        {
            get
            {
                return railGaugeDevicePoleOffsetField;
            }
            set
            {
                railGaugeDevicePoleOffsetField = value;
            }
        }

        [XmlIgnore]
        public bool RailGaugeDevicePoleOffsetSpecified
        {
            get
            {
                return railGaugeDevicePoleOffsetFieldSpecified;
            }
            set
            {
                railGaugeDevicePoleOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RailGaugeDevicePoleHeight
        {
            get
            {
                return railGaugeDevicePoleHeightField;
            }
            set
            {
                railGaugeDevicePoleHeightField = value;
            }
        }

        [XmlIgnore]
        public bool RailGaugeDevicePoleHeightSpecified
        {
            get
            {
                return railGaugeDevicePoleHeightFieldSpecified;
            }
            set
            {
                railGaugeDevicePoleHeightFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RoadVerticalAlignmentSquareOffset
        {
            get
            {
                return roadVerticalAlignmentSquareOffsetField;
            }
            set
            {
                roadVerticalAlignmentSquareOffsetField = value;
            }
        }

        [XmlIgnore]
        public bool RoadVerticalAlignmentSquareOffsetSpecified
        {
            get
            {
                return roadVerticalAlignmentSquareOffsetFieldSpecified;
            }
            set
            {
                roadVerticalAlignmentSquareOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RoadLengthVerticalAlignment
        {
            get
            {
                return roadLengthVerticalAlignmentField;
            }
            set
            {
                roadLengthVerticalAlignmentField = value;
            }
        }

        [XmlIgnore]
        public bool RoadLengthVerticalAlignmentSpecified
        {
            get
            {
                return roadLengthVerticalAlignmentFieldSpecified;
            }
            set
            {
                roadLengthVerticalAlignmentFieldSpecified = value;
            }
        }
    }
}
