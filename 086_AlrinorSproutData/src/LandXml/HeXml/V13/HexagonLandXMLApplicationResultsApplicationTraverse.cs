namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.3", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLApplicationResultsApplicationTraverse : ApplicationType
    {
        private string travIDField;

        private string travDescField;

        private string travObserverField;

        private string travStatusField;

        private System.Nullable<bool> travClosedField;

        private System.Nullable<bool> travEndedField;

        private System.Nullable<bool> travAdjustedField;

        private System.Nullable<bool> travMeasCompletedField;

        private string travPointIDField;

        private string travPointRoleField;

        private string travNumberSetsField;

        private System.Nullable<double> travAllSetsMeanAzimuthField;

        private System.Nullable<double> travAllSetsMeanDistField;

        private System.Nullable<double> travAllSetsMeanHzField;

        private System.Nullable<double> travAllSetsMeanVertField;

        private string travClosed1DAccField;

        private string travClosed2DAccField;

        private System.Nullable<double> travClosedAngMiscField;

        private System.Nullable<double> travClosedEastErrorField;

        private System.Nullable<double> travClosedNorthErrorField;

        private System.Nullable<double> travClosedHeightErrorField;

        private System.Nullable<double> travClosedDircErrorField;

        private System.Nullable<double> travClosedLengthErrorField;

        private System.Nullable<double> travClosedTotalDistField;

        private string travDataJobNameField;

        private string travSetupsNumberField;

        private string travTPSSetupIDField;

        private string travStartStationIDField;

        private string travEndStationIDField;

        private System.Nullable<double> travStartAzimuthField;

        private System.Nullable<double> travEndAzimuthField;

        private string travHzAdjustMethodField;

        private string travVertAdjustMethodField;

        private string travAnglAdjustMethodField;

        private string travStartAzimuthPointIDField;

        private string travEndAzimuthPointIDField;

        private System.Nullable<double> travUnadjustedEastField;

        private System.Nullable<double> travUnadjustedNorthField;

        private System.Nullable<double> travUnadjustedHtField;

        private System.Nullable<double> travUnadjustedDistField;

        private string travUnadjust1DAccField;

        private string travUnadjust2DAccField;

        private System.Nullable<double> travUnadjustAngMiscField;

        private System.Nullable<double> travUnadjustEastErrorField;

        private System.Nullable<double> travUnadjustNorthErrorField;

        private System.Nullable<double> travUnadjustHgtErrorField;

        private System.Nullable<double> travUnadjustDircErrorField;

        private System.Nullable<double> travUnadjustLgthErrorField;

        private System.Nullable<double> travUnadjustedHzArcField;

        private System.Nullable<double> travUnadjustedAzField;

        private System.Nullable<double> travBalancedEastField;

        private System.Nullable<double> travBalancedNorthField;

        private string travBalanced2DAccField;

        private System.Nullable<double> travBalancedAngMiscField;

        private System.Nullable<double> travBalancedEastErrorField;

        private System.Nullable<double> travBalancedDircErrorField;

        private System.Nullable<double> travBalancedLengthErrorField;

        private System.Nullable<double> travBalancedAzField;

        private System.Nullable<double> travBalancedHzArcField;

        private System.Nullable<double> travAdjustedEastField;

        private System.Nullable<double> travAdjustedNorthField;

        private System.Nullable<double> travAdjustedHeightField;

        private System.Nullable<double> travAdjustedDistField;

        private string travAdjusted1DAccField;

        private string travAdjusted2DAccField;

        private System.Nullable<double> travAdjustedAngMiscField;

        private System.Nullable<double> travAdjustedEastErrorField;

        private System.Nullable<double> travAdjustedNorthErrorField;

        private System.Nullable<double> travAdjustedHgtErrorField;

        private System.Nullable<double> travAdjustedDirectErrorField;

        private System.Nullable<double> travAdjustedLengthErrorField;

        private System.Nullable<double> travAdjustedHzArcField;

        private System.Nullable<double> trav2DHlmrtScaleFactField;

        private System.Nullable<double> trav2DHlmrtRotAngleField;

        private System.Nullable<double> trav2DHlmrtEastShftField;

        private System.Nullable<double> trav2DHlmrtNorthShftField;

        private System.Nullable<double> trav2DHlmrtHgtShiftField;

        private System.Nullable<double> travAdjustedAzField;

        private System.Nullable<double> travUnadjustedHtDiffField;

        private System.Nullable<double> travAdjustedHtDiffField;

        private System.Nullable<double> travHzArcAverageField;

        private System.Nullable<double> travHzArcStdDevField;

        private System.Nullable<double> travHzSpreadField;

        private System.Nullable<double> travVStdDevField;

        private System.Nullable<double> travVSpreadField;

        private System.Nullable<double> travDistStdDevField;

        private System.Nullable<double> travDistSpreadField;

        private System.Nullable<double> travHzArcField;

        private string travFSTypeField;

        private string travFixPointIDField;

        private string travFace2IDField;

        private System.Nullable<double> travFSAzimuthField;

        private System.Nullable<bool> travMainLegField;

        private string travStatsUsedField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravID
        {
            get
            {
                return this.travIDField;
            }

            set
            {
                this.travIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDesc
        {
            get
            {
                return this.travDescField;
            }

            set
            {
                this.travDescField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravObserver
        {
            get
            {
                return this.travObserverField;
            }

            set
            {
                this.travObserverField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStatus
        {
            get
            {
                return this.travStatusField;
            }

            set
            {
                this.travStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravClosed
        {
            get
            {
                if ((this.travClosedField.HasValue == true))
                {
                    return this.travClosedField.Value;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                this.travClosedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedSpecified
        {
            get
            {
                return this.travClosedField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravEnded
        {
            get
            {
                if ((this.travEndedField.HasValue == true))
                {
                    return this.travEndedField.Value;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                this.travEndedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndedSpecified
        {
            get
            {
                return this.travEndedField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travEndedField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjusted
        {
            get
            {
                if ((this.travAdjustedField.HasValue == true))
                {
                    return this.travAdjustedField.Value;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                this.travAdjustedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedSpecified
        {
            get
            {
                return this.travAdjustedField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravMeasCompleted
        {
            get
            {
                if ((this.travMeasCompletedField.HasValue == true))
                {
                    return this.travMeasCompletedField.Value;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                this.travMeasCompletedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravMeasCompletedSpecified
        {
            get
            {
                return this.travMeasCompletedField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travMeasCompletedField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointID
        {
            get
            {
                return this.travPointIDField;
            }

            set
            {
                this.travPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointRole
        {
            get
            {
                return this.travPointRoleField;
            }

            set
            {
                this.travPointRoleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string TravNumberSets
        {
            get
            {
                return this.travNumberSetsField;
            }

            set
            {
                this.travNumberSetsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanAzimuth
        {
            get
            {
                if ((this.travAllSetsMeanAzimuthField.HasValue == true))
                {
                    return this.travAllSetsMeanAzimuthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAllSetsMeanAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanAzimuthSpecified
        {
            get
            {
                return this.travAllSetsMeanAzimuthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAllSetsMeanAzimuthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanDist
        {
            get
            {
                if ((this.travAllSetsMeanDistField.HasValue == true))
                {
                    return this.travAllSetsMeanDistField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAllSetsMeanDistField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanDistSpecified
        {
            get
            {
                return this.travAllSetsMeanDistField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAllSetsMeanDistField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanHz
        {
            get
            {
                if ((this.travAllSetsMeanHzField.HasValue == true))
                {
                    return this.travAllSetsMeanHzField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAllSetsMeanHzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanHzSpecified
        {
            get
            {
                return this.travAllSetsMeanHzField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAllSetsMeanHzField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanVert
        {
            get
            {
                if ((this.travAllSetsMeanVertField.HasValue == true))
                {
                    return this.travAllSetsMeanVertField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAllSetsMeanVertField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanVertSpecified
        {
            get
            {
                return this.travAllSetsMeanVertField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAllSetsMeanVertField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed1DAcc
        {
            get
            {
                return this.travClosed1DAccField;
            }

            set
            {
                this.travClosed1DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed2DAcc
        {
            get
            {
                return this.travClosed2DAccField;
            }

            set
            {
                this.travClosed2DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedAngMisc
        {
            get
            {
                if ((this.travClosedAngMiscField.HasValue == true))
                {
                    return this.travClosedAngMiscField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedAngMiscField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedAngMiscSpecified
        {
            get
            {
                return this.travClosedAngMiscField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedAngMiscField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedEastError
        {
            get
            {
                if ((this.travClosedEastErrorField.HasValue == true))
                {
                    return this.travClosedEastErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedEastErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedEastErrorSpecified
        {
            get
            {
                return this.travClosedEastErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedEastErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedNorthError
        {
            get
            {
                if ((this.travClosedNorthErrorField.HasValue == true))
                {
                    return this.travClosedNorthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedNorthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedNorthErrorSpecified
        {
            get
            {
                return this.travClosedNorthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedNorthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedHeightError
        {
            get
            {
                if ((this.travClosedHeightErrorField.HasValue == true))
                {
                    return this.travClosedHeightErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedHeightErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedHeightErrorSpecified
        {
            get
            {
                return this.travClosedHeightErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedHeightErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedDircError
        {
            get
            {
                if ((this.travClosedDircErrorField.HasValue == true))
                {
                    return this.travClosedDircErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedDircErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedDircErrorSpecified
        {
            get
            {
                return this.travClosedDircErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedDircErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedLengthError
        {
            get
            {
                if ((this.travClosedLengthErrorField.HasValue == true))
                {
                    return this.travClosedLengthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedLengthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedLengthErrorSpecified
        {
            get
            {
                return this.travClosedLengthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedLengthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedTotalDist
        {
            get
            {
                if ((this.travClosedTotalDistField.HasValue == true))
                {
                    return this.travClosedTotalDistField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travClosedTotalDistField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedTotalDistSpecified
        {
            get
            {
                return this.travClosedTotalDistField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travClosedTotalDistField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDataJobName
        {
            get
            {
                return this.travDataJobNameField;
            }

            set
            {
                this.travDataJobNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string TravSetupsNumber
        {
            get
            {
                return this.travSetupsNumberField;
            }

            set
            {
                this.travSetupsNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravTPSSetupID
        {
            get
            {
                return this.travTPSSetupIDField;
            }

            set
            {
                this.travTPSSetupIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartStationID
        {
            get
            {
                return this.travStartStationIDField;
            }

            set
            {
                this.travStartStationIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndStationID
        {
            get
            {
                return this.travEndStationIDField;
            }

            set
            {
                this.travEndStationIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStartAzimuth
        {
            get
            {
                if ((this.travStartAzimuthField.HasValue == true))
                {
                    return this.travStartAzimuthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travStartAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravStartAzimuthSpecified
        {
            get
            {
                return this.travStartAzimuthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travStartAzimuthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEndAzimuth
        {
            get
            {
                if ((this.travEndAzimuthField.HasValue == true))
                {
                    return this.travEndAzimuthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travEndAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndAzimuthSpecified
        {
            get
            {
                return this.travEndAzimuthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travEndAzimuthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravHzAdjustMethod
        {
            get
            {
                return this.travHzAdjustMethodField;
            }

            set
            {
                this.travHzAdjustMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravVertAdjustMethod
        {
            get
            {
                return this.travVertAdjustMethodField;
            }

            set
            {
                this.travVertAdjustMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAnglAdjustMethod
        {
            get
            {
                return this.travAnglAdjustMethodField;
            }

            set
            {
                this.travAnglAdjustMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartAzimuthPointID
        {
            get
            {
                return this.travStartAzimuthPointIDField;
            }

            set
            {
                this.travStartAzimuthPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndAzimuthPointID
        {
            get
            {
                return this.travEndAzimuthPointIDField;
            }

            set
            {
                this.travEndAzimuthPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedEast
        {
            get
            {
                if ((this.travUnadjustedEastField.HasValue == true))
                {
                    return this.travUnadjustedEastField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedEastField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedEastSpecified
        {
            get
            {
                return this.travUnadjustedEastField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedEastField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedNorth
        {
            get
            {
                if ((this.travUnadjustedNorthField.HasValue == true))
                {
                    return this.travUnadjustedNorthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedNorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedNorthSpecified
        {
            get
            {
                return this.travUnadjustedNorthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedNorthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHt
        {
            get
            {
                if ((this.travUnadjustedHtField.HasValue == true))
                {
                    return this.travUnadjustedHtField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedHtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedHtSpecified
        {
            get
            {
                return this.travUnadjustedHtField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedHtField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedDist
        {
            get
            {
                if ((this.travUnadjustedDistField.HasValue == true))
                {
                    return this.travUnadjustedDistField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedDistField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedDistSpecified
        {
            get
            {
                return this.travUnadjustedDistField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedDistField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust1DAcc
        {
            get
            {
                return this.travUnadjust1DAccField;
            }

            set
            {
                this.travUnadjust1DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust2DAcc
        {
            get
            {
                return this.travUnadjust2DAccField;
            }

            set
            {
                this.travUnadjust2DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAngMisc
        {
            get
            {
                if ((this.travUnadjustAngMiscField.HasValue == true))
                {
                    return this.travUnadjustAngMiscField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustAngMiscField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAngMiscSpecified
        {
            get
            {
                return this.travUnadjustAngMiscField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustAngMiscField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustEastError
        {
            get
            {
                if ((this.travUnadjustEastErrorField.HasValue == true))
                {
                    return this.travUnadjustEastErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustEastErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustEastErrorSpecified
        {
            get
            {
                return this.travUnadjustEastErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustEastErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustNorthError
        {
            get
            {
                if ((this.travUnadjustNorthErrorField.HasValue == true))
                {
                    return this.travUnadjustNorthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustNorthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustNorthErrorSpecified
        {
            get
            {
                return this.travUnadjustNorthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustNorthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustHgtError
        {
            get
            {
                if ((this.travUnadjustHgtErrorField.HasValue == true))
                {
                    return this.travUnadjustHgtErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustHgtErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustHgtErrorSpecified
        {
            get
            {
                return this.travUnadjustHgtErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustHgtErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustDircError
        {
            get
            {
                if ((this.travUnadjustDircErrorField.HasValue == true))
                {
                    return this.travUnadjustDircErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustDircErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustDircErrorSpecified
        {
            get
            {
                return this.travUnadjustDircErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustDircErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgthError
        {
            get
            {
                if ((this.travUnadjustLgthErrorField.HasValue == true))
                {
                    return this.travUnadjustLgthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustLgthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustLgthErrorSpecified
        {
            get
            {
                return this.travUnadjustLgthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustLgthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHzArc
        {
            get
            {
                if ((this.travUnadjustedHzArcField.HasValue == true))
                {
                    return this.travUnadjustedHzArcField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedHzArcField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedHzArcSpecified
        {
            get
            {
                return this.travUnadjustedHzArcField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedHzArcField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedAz
        {
            get
            {
                if ((this.travUnadjustedAzField.HasValue == true))
                {
                    return this.travUnadjustedAzField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedAzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedAzSpecified
        {
            get
            {
                return this.travUnadjustedAzField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedAzField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedEast
        {
            get
            {
                if ((this.travBalancedEastField.HasValue == true))
                {
                    return this.travBalancedEastField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedEastField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedEastSpecified
        {
            get
            {
                return this.travBalancedEastField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedEastField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedNorth
        {
            get
            {
                if ((this.travBalancedNorthField.HasValue == true))
                {
                    return this.travBalancedNorthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedNorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedNorthSpecified
        {
            get
            {
                return this.travBalancedNorthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedNorthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravBalanced2DAcc
        {
            get
            {
                return this.travBalanced2DAccField;
            }

            set
            {
                this.travBalanced2DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedAngMisc
        {
            get
            {
                if ((this.travBalancedAngMiscField.HasValue == true))
                {
                    return this.travBalancedAngMiscField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedAngMiscField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedAngMiscSpecified
        {
            get
            {
                return this.travBalancedAngMiscField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedAngMiscField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedEastError
        {
            get
            {
                if ((this.travBalancedEastErrorField.HasValue == true))
                {
                    return this.travBalancedEastErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedEastErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedEastErrorSpecified
        {
            get
            {
                return this.travBalancedEastErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedEastErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedDircError
        {
            get
            {
                if ((this.travBalancedDircErrorField.HasValue == true))
                {
                    return this.travBalancedDircErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedDircErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedDircErrorSpecified
        {
            get
            {
                return this.travBalancedDircErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedDircErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedLengthError
        {
            get
            {
                if ((this.travBalancedLengthErrorField.HasValue == true))
                {
                    return this.travBalancedLengthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedLengthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedLengthErrorSpecified
        {
            get
            {
                return this.travBalancedLengthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedLengthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedAz
        {
            get
            {
                if ((this.travBalancedAzField.HasValue == true))
                {
                    return this.travBalancedAzField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedAzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedAzSpecified
        {
            get
            {
                return this.travBalancedAzField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedAzField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedHzArc
        {
            get
            {
                if ((this.travBalancedHzArcField.HasValue == true))
                {
                    return this.travBalancedHzArcField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travBalancedHzArcField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedHzArcSpecified
        {
            get
            {
                return this.travBalancedHzArcField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travBalancedHzArcField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedEast
        {
            get
            {
                if ((this.travAdjustedEastField.HasValue == true))
                {
                    return this.travAdjustedEastField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedEastField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedEastSpecified
        {
            get
            {
                return this.travAdjustedEastField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedEastField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedNorth
        {
            get
            {
                if ((this.travAdjustedNorthField.HasValue == true))
                {
                    return this.travAdjustedNorthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedNorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedNorthSpecified
        {
            get
            {
                return this.travAdjustedNorthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedNorthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHeight
        {
            get
            {
                if ((this.travAdjustedHeightField.HasValue == true))
                {
                    return this.travAdjustedHeightField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHeightSpecified
        {
            get
            {
                return this.travAdjustedHeightField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedDist
        {
            get
            {
                if ((this.travAdjustedDistField.HasValue == true))
                {
                    return this.travAdjustedDistField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedDistField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedDistSpecified
        {
            get
            {
                return this.travAdjustedDistField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedDistField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjusted1DAcc
        {
            get
            {
                return this.travAdjusted1DAccField;
            }

            set
            {
                this.travAdjusted1DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjusted2DAcc
        {
            get
            {
                return this.travAdjusted2DAccField;
            }

            set
            {
                this.travAdjusted2DAccField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedAngMisc
        {
            get
            {
                if ((this.travAdjustedAngMiscField.HasValue == true))
                {
                    return this.travAdjustedAngMiscField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedAngMiscField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedAngMiscSpecified
        {
            get
            {
                return this.travAdjustedAngMiscField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedAngMiscField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedEastError
        {
            get
            {
                if ((this.travAdjustedEastErrorField.HasValue == true))
                {
                    return this.travAdjustedEastErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedEastErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedEastErrorSpecified
        {
            get
            {
                return this.travAdjustedEastErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedEastErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedNorthError
        {
            get
            {
                if ((this.travAdjustedNorthErrorField.HasValue == true))
                {
                    return this.travAdjustedNorthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedNorthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedNorthErrorSpecified
        {
            get
            {
                return this.travAdjustedNorthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedNorthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHgtError
        {
            get
            {
                if ((this.travAdjustedHgtErrorField.HasValue == true))
                {
                    return this.travAdjustedHgtErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedHgtErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHgtErrorSpecified
        {
            get
            {
                return this.travAdjustedHgtErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedHgtErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedDirectError
        {
            get
            {
                if ((this.travAdjustedDirectErrorField.HasValue == true))
                {
                    return this.travAdjustedDirectErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedDirectErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedDirectErrorSpecified
        {
            get
            {
                return this.travAdjustedDirectErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedDirectErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedLengthError
        {
            get
            {
                if ((this.travAdjustedLengthErrorField.HasValue == true))
                {
                    return this.travAdjustedLengthErrorField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedLengthErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedLengthErrorSpecified
        {
            get
            {
                return this.travAdjustedLengthErrorField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedLengthErrorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHzArc
        {
            get
            {
                if ((this.travAdjustedHzArcField.HasValue == true))
                {
                    return this.travAdjustedHzArcField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedHzArcField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHzArcSpecified
        {
            get
            {
                return this.travAdjustedHzArcField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedHzArcField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtScaleFact
        {
            get
            {
                if ((this.trav2DHlmrtScaleFactField.HasValue == true))
                {
                    return this.trav2DHlmrtScaleFactField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.trav2DHlmrtScaleFactField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtScaleFactSpecified
        {
            get
            {
                return this.trav2DHlmrtScaleFactField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.trav2DHlmrtScaleFactField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtRotAngle
        {
            get
            {
                if ((this.trav2DHlmrtRotAngleField.HasValue == true))
                {
                    return this.trav2DHlmrtRotAngleField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.trav2DHlmrtRotAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtRotAngleSpecified
        {
            get
            {
                return this.trav2DHlmrtRotAngleField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.trav2DHlmrtRotAngleField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtEastShft
        {
            get
            {
                if ((this.trav2DHlmrtEastShftField.HasValue == true))
                {
                    return this.trav2DHlmrtEastShftField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.trav2DHlmrtEastShftField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtEastShftSpecified
        {
            get
            {
                return this.trav2DHlmrtEastShftField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.trav2DHlmrtEastShftField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtNorthShft
        {
            get
            {
                if ((this.trav2DHlmrtNorthShftField.HasValue == true))
                {
                    return this.trav2DHlmrtNorthShftField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.trav2DHlmrtNorthShftField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtNorthShftSpecified
        {
            get
            {
                return this.trav2DHlmrtNorthShftField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.trav2DHlmrtNorthShftField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtHgtShift
        {
            get
            {
                if ((this.trav2DHlmrtHgtShiftField.HasValue == true))
                {
                    return this.trav2DHlmrtHgtShiftField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.trav2DHlmrtHgtShiftField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtHgtShiftSpecified
        {
            get
            {
                return this.trav2DHlmrtHgtShiftField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.trav2DHlmrtHgtShiftField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedAz
        {
            get
            {
                if ((this.travAdjustedAzField.HasValue == true))
                {
                    return this.travAdjustedAzField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedAzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedAzSpecified
        {
            get
            {
                return this.travAdjustedAzField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedAzField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHtDiff
        {
            get
            {
                if ((this.travUnadjustedHtDiffField.HasValue == true))
                {
                    return this.travUnadjustedHtDiffField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travUnadjustedHtDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedHtDiffSpecified
        {
            get
            {
                return this.travUnadjustedHtDiffField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travUnadjustedHtDiffField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHtDiff
        {
            get
            {
                if ((this.travAdjustedHtDiffField.HasValue == true))
                {
                    return this.travAdjustedHtDiffField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travAdjustedHtDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHtDiffSpecified
        {
            get
            {
                return this.travAdjustedHtDiffField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travAdjustedHtDiffField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcAverage
        {
            get
            {
                if ((this.travHzArcAverageField.HasValue == true))
                {
                    return this.travHzArcAverageField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travHzArcAverageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcAverageSpecified
        {
            get
            {
                return this.travHzArcAverageField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travHzArcAverageField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcStdDev
        {
            get
            {
                if ((this.travHzArcStdDevField.HasValue == true))
                {
                    return this.travHzArcStdDevField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travHzArcStdDevField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcStdDevSpecified
        {
            get
            {
                return this.travHzArcStdDevField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travHzArcStdDevField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzSpread
        {
            get
            {
                if ((this.travHzSpreadField.HasValue == true))
                {
                    return this.travHzSpreadField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travHzSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzSpreadSpecified
        {
            get
            {
                return this.travHzSpreadField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travHzSpreadField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVStdDev
        {
            get
            {
                if ((this.travVStdDevField.HasValue == true))
                {
                    return this.travVStdDevField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travVStdDevField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVStdDevSpecified
        {
            get
            {
                return this.travVStdDevField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travVStdDevField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVSpread
        {
            get
            {
                if ((this.travVSpreadField.HasValue == true))
                {
                    return this.travVSpreadField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travVSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVSpreadSpecified
        {
            get
            {
                return this.travVSpreadField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travVSpreadField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistStdDev
        {
            get
            {
                if ((this.travDistStdDevField.HasValue == true))
                {
                    return this.travDistStdDevField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travDistStdDevField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistStdDevSpecified
        {
            get
            {
                return this.travDistStdDevField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travDistStdDevField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistSpread
        {
            get
            {
                if ((this.travDistSpreadField.HasValue == true))
                {
                    return this.travDistSpreadField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travDistSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistSpreadSpecified
        {
            get
            {
                return this.travDistSpreadField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travDistSpreadField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArc
        {
            get
            {
                if ((this.travHzArcField.HasValue == true))
                {
                    return this.travHzArcField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travHzArcField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcSpecified
        {
            get
            {
                return this.travHzArcField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travHzArcField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravFSType
        {
            get
            {
                return this.travFSTypeField;
            }

            set
            {
                this.travFSTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravFixPointID
        {
            get
            {
                return this.travFixPointIDField;
            }

            set
            {
                this.travFixPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravFace2ID
        {
            get
            {
                return this.travFace2IDField;
            }

            set
            {
                this.travFace2IDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravFSAzimuth
        {
            get
            {
                if ((this.travFSAzimuthField.HasValue == true))
                {
                    return this.travFSAzimuthField.Value;
                }
                else
                {
                    return 0D;
                }
            }

            set
            {
                this.travFSAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravFSAzimuthSpecified
        {
            get
            {
                return this.travFSAzimuthField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travFSAzimuthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravMainLeg
        {
            get
            {
                if ((this.travMainLegField.HasValue == true))
                {
                    return this.travMainLegField.Value;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                this.travMainLegField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravMainLegSpecified
        {
            get
            {
                return this.travMainLegField.HasValue;
            }

            set
            {
                if ((value == false))
                {
                    this.travMainLegField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStatsUsed
        {
            get
            {
                return this.travStatsUsedField;
            }

            set
            {
                this.travStatsUsedField = value;
            }
        }
    }
}
