namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/schema/HeXML-1.5")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.vendor.example/schema/HeXML-1.5", IsNullable=false)]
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

        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravClosed
        {
            get
            {
                if ((this.travClosedField.HasValue == false))
                {
                    return default(bool);
                }
                else
                {
                    return this.travClosedField.Value;
                }
            }
            set
            {
                this.travClosedField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravEnded
        {
            get
            {
                if ((this.travEndedField.HasValue == false))
                {
                    return default(bool);
                }
                else
                {
                    return this.travEndedField.Value;
                }
            }
            set
            {
                this.travEndedField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjusted
        {
            get
            {
                if ((this.travAdjustedField.HasValue == false))
                {
                    return default(bool);
                }
                else
                {
                    return this.travAdjustedField.Value;
                }
            }
            set
            {
                this.travAdjustedField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravMeasCompleted
        {
            get
            {
                if ((this.travMeasCompletedField.HasValue == false))
                {
                    return default(bool);
                }
                else
                {
                    return this.travMeasCompletedField.Value;
                }
            }
            set
            {
                this.travMeasCompletedField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanAzimuth
        {
            get
            {
                if ((this.travAllSetsMeanAzimuthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAllSetsMeanAzimuthField.Value;
                }
            }
            set
            {
                this.travAllSetsMeanAzimuthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanDist
        {
            get
            {
                if ((this.travAllSetsMeanDistField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAllSetsMeanDistField.Value;
                }
            }
            set
            {
                this.travAllSetsMeanDistField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanHz
        {
            get
            {
                if ((this.travAllSetsMeanHzField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAllSetsMeanHzField.Value;
                }
            }
            set
            {
                this.travAllSetsMeanHzField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanVert
        {
            get
            {
                if ((this.travAllSetsMeanVertField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAllSetsMeanVertField.Value;
                }
            }
            set
            {
                this.travAllSetsMeanVertField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedAngMisc
        {
            get
            {
                if ((this.travClosedAngMiscField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedAngMiscField.Value;
                }
            }
            set
            {
                this.travClosedAngMiscField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedEastError
        {
            get
            {
                if ((this.travClosedEastErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedEastErrorField.Value;
                }
            }
            set
            {
                this.travClosedEastErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedNorthError
        {
            get
            {
                if ((this.travClosedNorthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedNorthErrorField.Value;
                }
            }
            set
            {
                this.travClosedNorthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedHeightError
        {
            get
            {
                if ((this.travClosedHeightErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedHeightErrorField.Value;
                }
            }
            set
            {
                this.travClosedHeightErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedDircError
        {
            get
            {
                if ((this.travClosedDircErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedDircErrorField.Value;
                }
            }
            set
            {
                this.travClosedDircErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedLengthError
        {
            get
            {
                if ((this.travClosedLengthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedLengthErrorField.Value;
                }
            }
            set
            {
                this.travClosedLengthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedTotalDist
        {
            get
            {
                if ((this.travClosedTotalDistField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travClosedTotalDistField.Value;
                }
            }
            set
            {
                this.travClosedTotalDistField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStartAzimuth
        {
            get
            {
                if ((this.travStartAzimuthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travStartAzimuthField.Value;
                }
            }
            set
            {
                this.travStartAzimuthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEndAzimuth
        {
            get
            {
                if ((this.travEndAzimuthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travEndAzimuthField.Value;
                }
            }
            set
            {
                this.travEndAzimuthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedEast
        {
            get
            {
                if ((this.travUnadjustedEastField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedEastField.Value;
                }
            }
            set
            {
                this.travUnadjustedEastField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedNorth
        {
            get
            {
                if ((this.travUnadjustedNorthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedNorthField.Value;
                }
            }
            set
            {
                this.travUnadjustedNorthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHt
        {
            get
            {
                if ((this.travUnadjustedHtField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedHtField.Value;
                }
            }
            set
            {
                this.travUnadjustedHtField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedDist
        {
            get
            {
                if ((this.travUnadjustedDistField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedDistField.Value;
                }
            }
            set
            {
                this.travUnadjustedDistField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAngMisc
        {
            get
            {
                if ((this.travUnadjustAngMiscField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustAngMiscField.Value;
                }
            }
            set
            {
                this.travUnadjustAngMiscField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustEastError
        {
            get
            {
                if ((this.travUnadjustEastErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustEastErrorField.Value;
                }
            }
            set
            {
                this.travUnadjustEastErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustNorthError
        {
            get
            {
                if ((this.travUnadjustNorthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustNorthErrorField.Value;
                }
            }
            set
            {
                this.travUnadjustNorthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustHgtError
        {
            get
            {
                if ((this.travUnadjustHgtErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustHgtErrorField.Value;
                }
            }
            set
            {
                this.travUnadjustHgtErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustDircError
        {
            get
            {
                if ((this.travUnadjustDircErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustDircErrorField.Value;
                }
            }
            set
            {
                this.travUnadjustDircErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgthError
        {
            get
            {
                if ((this.travUnadjustLgthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustLgthErrorField.Value;
                }
            }
            set
            {
                this.travUnadjustLgthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHzArc
        {
            get
            {
                if ((this.travUnadjustedHzArcField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedHzArcField.Value;
                }
            }
            set
            {
                this.travUnadjustedHzArcField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedAz
        {
            get
            {
                if ((this.travUnadjustedAzField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedAzField.Value;
                }
            }
            set
            {
                this.travUnadjustedAzField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedEast
        {
            get
            {
                if ((this.travBalancedEastField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedEastField.Value;
                }
            }
            set
            {
                this.travBalancedEastField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedNorth
        {
            get
            {
                if ((this.travBalancedNorthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedNorthField.Value;
                }
            }
            set
            {
                this.travBalancedNorthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedAngMisc
        {
            get
            {
                if ((this.travBalancedAngMiscField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedAngMiscField.Value;
                }
            }
            set
            {
                this.travBalancedAngMiscField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedEastError
        {
            get
            {
                if ((this.travBalancedEastErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedEastErrorField.Value;
                }
            }
            set
            {
                this.travBalancedEastErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedDircError
        {
            get
            {
                if ((this.travBalancedDircErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedDircErrorField.Value;
                }
            }
            set
            {
                this.travBalancedDircErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedLengthError
        {
            get
            {
                if ((this.travBalancedLengthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedLengthErrorField.Value;
                }
            }
            set
            {
                this.travBalancedLengthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedAz
        {
            get
            {
                if ((this.travBalancedAzField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedAzField.Value;
                }
            }
            set
            {
                this.travBalancedAzField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedHzArc
        {
            get
            {
                if ((this.travBalancedHzArcField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travBalancedHzArcField.Value;
                }
            }
            set
            {
                this.travBalancedHzArcField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedEast
        {
            get
            {
                if ((this.travAdjustedEastField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedEastField.Value;
                }
            }
            set
            {
                this.travAdjustedEastField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedNorth
        {
            get
            {
                if ((this.travAdjustedNorthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedNorthField.Value;
                }
            }
            set
            {
                this.travAdjustedNorthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHeight
        {
            get
            {
                if ((this.travAdjustedHeightField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedHeightField.Value;
                }
            }
            set
            {
                this.travAdjustedHeightField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedDist
        {
            get
            {
                if ((this.travAdjustedDistField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedDistField.Value;
                }
            }
            set
            {
                this.travAdjustedDistField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedAngMisc
        {
            get
            {
                if ((this.travAdjustedAngMiscField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedAngMiscField.Value;
                }
            }
            set
            {
                this.travAdjustedAngMiscField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedEastError
        {
            get
            {
                if ((this.travAdjustedEastErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedEastErrorField.Value;
                }
            }
            set
            {
                this.travAdjustedEastErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedNorthError
        {
            get
            {
                if ((this.travAdjustedNorthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedNorthErrorField.Value;
                }
            }
            set
            {
                this.travAdjustedNorthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHgtError
        {
            get
            {
                if ((this.travAdjustedHgtErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedHgtErrorField.Value;
                }
            }
            set
            {
                this.travAdjustedHgtErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedDirectError
        {
            get
            {
                if ((this.travAdjustedDirectErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedDirectErrorField.Value;
                }
            }
            set
            {
                this.travAdjustedDirectErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedLengthError
        {
            get
            {
                if ((this.travAdjustedLengthErrorField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedLengthErrorField.Value;
                }
            }
            set
            {
                this.travAdjustedLengthErrorField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHzArc
        {
            get
            {
                if ((this.travAdjustedHzArcField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedHzArcField.Value;
                }
            }
            set
            {
                this.travAdjustedHzArcField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtScaleFact
        {
            get
            {
                if ((this.trav2DHlmrtScaleFactField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.trav2DHlmrtScaleFactField.Value;
                }
            }
            set
            {
                this.trav2DHlmrtScaleFactField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtRotAngle
        {
            get
            {
                if ((this.trav2DHlmrtRotAngleField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.trav2DHlmrtRotAngleField.Value;
                }
            }
            set
            {
                this.trav2DHlmrtRotAngleField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtEastShft
        {
            get
            {
                if ((this.trav2DHlmrtEastShftField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.trav2DHlmrtEastShftField.Value;
                }
            }
            set
            {
                this.trav2DHlmrtEastShftField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtNorthShft
        {
            get
            {
                if ((this.trav2DHlmrtNorthShftField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.trav2DHlmrtNorthShftField.Value;
                }
            }
            set
            {
                this.trav2DHlmrtNorthShftField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtHgtShift
        {
            get
            {
                if ((this.trav2DHlmrtHgtShiftField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.trav2DHlmrtHgtShiftField.Value;
                }
            }
            set
            {
                this.trav2DHlmrtHgtShiftField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedAz
        {
            get
            {
                if ((this.travAdjustedAzField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedAzField.Value;
                }
            }
            set
            {
                this.travAdjustedAzField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHtDiff
        {
            get
            {
                if ((this.travUnadjustedHtDiffField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travUnadjustedHtDiffField.Value;
                }
            }
            set
            {
                this.travUnadjustedHtDiffField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHtDiff
        {
            get
            {
                if ((this.travAdjustedHtDiffField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travAdjustedHtDiffField.Value;
                }
            }
            set
            {
                this.travAdjustedHtDiffField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcAverage
        {
            get
            {
                if ((this.travHzArcAverageField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travHzArcAverageField.Value;
                }
            }
            set
            {
                this.travHzArcAverageField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcStdDev
        {
            get
            {
                if ((this.travHzArcStdDevField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travHzArcStdDevField.Value;
                }
            }
            set
            {
                this.travHzArcStdDevField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzSpread
        {
            get
            {
                if ((this.travHzSpreadField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travHzSpreadField.Value;
                }
            }
            set
            {
                this.travHzSpreadField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVStdDev
        {
            get
            {
                if ((this.travVStdDevField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travVStdDevField.Value;
                }
            }
            set
            {
                this.travVStdDevField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVSpread
        {
            get
            {
                if ((this.travVSpreadField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travVSpreadField.Value;
                }
            }
            set
            {
                this.travVSpreadField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistStdDev
        {
            get
            {
                if ((this.travDistStdDevField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travDistStdDevField.Value;
                }
            }
            set
            {
                this.travDistStdDevField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistSpread
        {
            get
            {
                if ((this.travDistSpreadField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travDistSpreadField.Value;
                }
            }
            set
            {
                this.travDistSpreadField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArc
        {
            get
            {
                if ((this.travHzArcField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travHzArcField.Value;
                }
            }
            set
            {
                this.travHzArcField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravFSAzimuth
        {
            get
            {
                if ((this.travFSAzimuthField.HasValue == false))
                {
                    return default(double);
                }
                else
                {
                    return this.travFSAzimuthField.Value;
                }
            }
            set
            {
                this.travFSAzimuthField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravMainLeg
        {
            get
            {
                if ((this.travMainLegField.HasValue == false))
                {
                    return default(bool);
                }
                else
                {
                    return this.travMainLegField.Value;
                }
            }
            set
            {
                this.travMainLegField = value;
            }
        }
    
        /// <remarks/>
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
    
        /// <remarks/>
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
