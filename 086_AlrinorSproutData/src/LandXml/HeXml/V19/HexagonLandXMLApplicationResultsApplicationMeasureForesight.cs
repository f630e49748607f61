namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public class HexagonLandXMLApplicationResultsApplicationMeasureForesight : ApplicationType {
        
        private HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData[] measFsRawDataField;
        
        private string measFsIDField;
        
        private bool measFsCompletedField;

        private bool measFsCompletedFieldSpecified;

        private string measFsPointIDField;
        
        private Alrinor.Sprout.Data.LandXml.V12.purposeType measFsPointRoleField;

        private bool measFsPointRoleFieldSpecified;

        private string measFsNumberSetsField;
        
        private double measFsMeanAzimuthField;

        private bool measFsMeanAzimuthFieldSpecified;
        
        private double measFsHzArcAverageField;

        private bool measFsHzArcAverageFieldSpecified;
        
        private double measFsHzArcStdDevField;

        private bool measFsHzArcStdDevFieldSpecified;
        
        private double measFsHzSpreadField;

        private bool measFsHzSpreadFieldSpecified;
        
        private double measFsMeanVertField;

        private bool measFsMeanVertFieldSpecified;
        
        private double measFsVStdDevField;

        private bool measFsVStdDevFieldSpecified;
        
        private double measFsVSpreadField;

        private bool measFsVSpreadFieldSpecified;
        
        private double measFsMeanDistField;

        private bool measFsMeanDistFieldSpecified;
        
        private double measFsDistStdDevField;

        private bool measFsDistStdDevFieldSpecified;
        
        private double measFsDistSpreadField;

        private bool measFsDistSpreadFieldSpecified;
        
        private string measFsTPSSetupIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MeasFsRawData", Order=0)]
        public HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData[] MeasFsRawData {
            get {
                return this.measFsRawDataField;
            }
            set {
                this.measFsRawDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measFsID {
            get {
                return this.measFsIDField;
            }
            set {
                this.measFsIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public bool measFsCompleted {
            get {
                return this.measFsCompletedField;
            }
            set {
                this.measFsCompletedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsCompletedSpecified {
            get {
                return this.measFsCompletedFieldSpecified;
            }
            set {
                this.measFsCompletedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measFsPointID {
            get {
                return this.measFsPointIDField;
            }
            set {
                this.measFsPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public Alrinor.Sprout.Data.LandXml.V12.purposeType measFsPointRole {
            get {
                return this.measFsPointRoleField;
            }
            set {
                this.measFsPointRoleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("measFsPointRole")]

        public string MeasFsPointRole {
            get {
                return this.measFsPointRoleField.ToString();
            }
            set {
                if ((string.IsNullOrEmpty(value) == true)) {
                    this.measFsPointRoleField = Alrinor.Sprout.Data.LandXml.V12.purposeType.normal;
                }
                else {
                    try {
                        this.measFsPointRoleField = ((Alrinor.Sprout.Data.LandXml.V12.purposeType)(System.Enum.Parse(typeof(Alrinor.Sprout.Data.LandXml.V12.purposeType), value, true)));
                        this.measFsPointRoleFieldSpecified = true;
                    }
                    catch (System.ArgumentException) {
                        this.measFsPointRoleField = Alrinor.Sprout.Data.LandXml.V12.purposeType.normal;
                    }
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsPointRoleSpecified {
            get {
                return this.measFsPointRoleFieldSpecified;
            }
            set {
                this.measFsPointRoleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]

        public string measFsNumberSets {
            get {
                return this.measFsNumberSetsField;
            }
            set {
                this.measFsNumberSetsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsMeanAzimuth {
            get {
                return this.measFsMeanAzimuthField;
            }
            set {
                this.measFsMeanAzimuthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsMeanAzimuthSpecified {
            get {
                return this.measFsMeanAzimuthFieldSpecified;
            }
            set {
                this.measFsMeanAzimuthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsHzArcAverage {
            get {
                return this.measFsHzArcAverageField;
            }
            set {
                this.measFsHzArcAverageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsHzArcAverageSpecified {
            get {
                return this.measFsHzArcAverageFieldSpecified;
            }
            set {
                this.measFsHzArcAverageFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsHzArcStdDev {
            get {
                return this.measFsHzArcStdDevField;
            }
            set {
                this.measFsHzArcStdDevField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsHzArcStdDevSpecified {
            get {
                return this.measFsHzArcStdDevFieldSpecified;
            }
            set {
                this.measFsHzArcStdDevFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsHzSpread {
            get {
                return this.measFsHzSpreadField;
            }
            set {
                this.measFsHzSpreadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsHzSpreadSpecified {
            get {
                return this.measFsHzSpreadFieldSpecified;
            }
            set {
                this.measFsHzSpreadFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsMeanVert {
            get {
                return this.measFsMeanVertField;
            }
            set {
                this.measFsMeanVertField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsMeanVertSpecified {
            get {
                return this.measFsMeanVertFieldSpecified;
            }
            set {
                this.measFsMeanVertFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsVStdDev {
            get {
                return this.measFsVStdDevField;
            }
            set {
                this.measFsVStdDevField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsVStdDevSpecified {
            get {
                return this.measFsVStdDevFieldSpecified;
            }
            set {
                this.measFsVStdDevFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsVSpread {
            get {
                return this.measFsVSpreadField;
            }
            set {
                this.measFsVSpreadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsVSpreadSpecified {
            get {
                return this.measFsVSpreadFieldSpecified;
            }
            set {
                this.measFsVSpreadFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsMeanDist {
            get {
                return this.measFsMeanDistField;
            }
            set {
                this.measFsMeanDistField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsMeanDistSpecified {
            get {
                return this.measFsMeanDistFieldSpecified;
            }
            set {
                this.measFsMeanDistFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsDistStdDev {
            get {
                return this.measFsDistStdDevField;
            }
            set {
                this.measFsDistStdDevField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsDistStdDevSpecified {
            get {
                return this.measFsDistStdDevFieldSpecified;
            }
            set {
                this.measFsDistStdDevFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public double measFsDistSpread {
            get {
                return this.measFsDistSpreadField;
            }
            set {
                this.measFsDistSpreadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]

        public bool measFsDistSpreadSpecified {
            get {
                return this.measFsDistSpreadFieldSpecified;
            }
            set {
                this.measFsDistSpreadFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]

        public string measFsTPSSetupID {
            get {
                return this.measFsTPSSetupIDField;
            }
            set {
                this.measFsTPSSetupIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public class HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData {
        
        private string measFsMeasPointIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measFsMeasPointID {
            get {
                return this.measFsMeasPointIDField;
            }
            set {
                this.measFsMeasPointIDField = value;
            }
        }
    }
}
