namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOACommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoadRunnerCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RefLineCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ApplicationType {
        private string applicationNameField;
        private string applicationVersionNumberField;
        private System.DateTime applicationStartDateTimeField;
        private bool applicationStartDateTimeFieldSpecified;
        private System.DateTime applicationEndDateTimeField;
        private bool applicationEndDateTimeFieldSpecified;
        private string applicationNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationVersionNumber {
            get {
                return this.applicationVersionNumberField;
            }
            set {
                this.applicationVersionNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationStartDateTime {
            get {
                return this.applicationStartDateTimeField;
            }
            set {
                this.applicationStartDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationStartDateTimeSpecified {
            get {
                return this.applicationStartDateTimeFieldSpecified;
            }
            set {
                this.applicationStartDateTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationEndDateTime {
            get {
                return this.applicationEndDateTimeField;
            }
            set {
                this.applicationEndDateTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationEndDateTimeSpecified {
            get {
                return this.applicationEndDateTimeFieldSpecified;
            }
            set {
                this.applicationEndDateTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ApplicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class COGOSourceTargetPointsCommon {
        private string cOGOShiftRotateScaleSourcePtIDField;
        private double cOGOShiftRotateScaleSourcePtEastField;
        private bool cOGOShiftRotateScaleSourcePtEastFieldSpecified;
        private double cOGOShiftRotateScaleSourcePtNorthField;
        private bool cOGOShiftRotateScaleSourcePtNorthFieldSpecified;
        private double cOGOShiftRotateScaleSourcePtHtField;
        private bool cOGOShiftRotateScaleSourcePtHtFieldSpecified;
        private string cOGOShiftRotateScaleTargetPtIDField;
        private double cOGOShiftRotateScaleTargetPtEastField;
        private bool cOGOShiftRotateScaleTargetPtEastFieldSpecified;
        private double cOGOShiftRotateScaleTargetPtNorthField;
        private bool cOGOShiftRotateScaleTargetPtNorthFieldSpecified;
        private double cOGOShiftRotateScaleTargetPtHeightField;
        private bool cOGOShiftRotateScaleTargetPtHeightFieldSpecified;
        private double cOGOShiftRotateScaleResidualEastField;
        private bool cOGOShiftRotateScaleResidualEastFieldSpecified;
        private double cOGOShiftRotateScaleResidualNorthField;
        private bool cOGOShiftRotateScaleResidualNorthFieldSpecified;
        private double cOGOShiftRotateScaleResidualHtField;
        private bool cOGOShiftRotateScaleResidualHtFieldSpecified;
        private string cOGOShiftRotateScaleMatchKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleSourcePtID {
            get {
                return this.cOGOShiftRotateScaleSourcePtIDField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtEast {
            get {
                return this.cOGOShiftRotateScaleSourcePtEastField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtEastField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtEastSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtEastFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtEastFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtNorth {
            get {
                return this.cOGOShiftRotateScaleSourcePtNorthField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtNorthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtNorthFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtNorthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSourcePtHt {
            get {
                return this.cOGOShiftRotateScaleSourcePtHtField;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtHtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSourcePtHtSpecified {
            get {
                return this.cOGOShiftRotateScaleSourcePtHtFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSourcePtHtFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleTargetPtID {
            get {
                return this.cOGOShiftRotateScaleTargetPtIDField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtEast {
            get {
                return this.cOGOShiftRotateScaleTargetPtEastField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtEastField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtEastSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtEastFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtEastFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtNorth {
            get {
                return this.cOGOShiftRotateScaleTargetPtNorthField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtNorthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtNorthFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtNorthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleTargetPtHeight {
            get {
                return this.cOGOShiftRotateScaleTargetPtHeightField;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleTargetPtHeightSpecified {
            get {
                return this.cOGOShiftRotateScaleTargetPtHeightFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleTargetPtHeightFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualEast {
            get {
                return this.cOGOShiftRotateScaleResidualEastField;
            }
            set {
                this.cOGOShiftRotateScaleResidualEastField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualEastSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualEastFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleResidualEastFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualNorth {
            get {
                return this.cOGOShiftRotateScaleResidualNorthField;
            }
            set {
                this.cOGOShiftRotateScaleResidualNorthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualNorthSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualNorthFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleResidualNorthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleResidualHt {
            get {
                return this.cOGOShiftRotateScaleResidualHtField;
            }
            set {
                this.cOGOShiftRotateScaleResidualHtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleResidualHtSpecified {
            get {
                return this.cOGOShiftRotateScaleResidualHtFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleResidualHtFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOShiftRotateScaleMatchKind {
            get {
                return this.cOGOShiftRotateScaleMatchKindField;
            }
            set {
                this.cOGOShiftRotateScaleMatchKindField = value;
            }
        }
    }
}
