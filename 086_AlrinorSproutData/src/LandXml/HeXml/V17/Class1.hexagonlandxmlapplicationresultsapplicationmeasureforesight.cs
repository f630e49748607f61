namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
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

        [System.Xml.Serialization.XmlElementAttribute("MeasFsRawData", Order=0)]
        public HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData[] MeasFsRawData {
            get {
                return this.measFsRawDataField;
            }
            set {
                this.measFsRawDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measFsID {
            get {
                return this.measFsIDField;
            }
            set {
                this.measFsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool measFsCompleted {
            get {
                return this.measFsCompletedField;
            }
            set {
                this.measFsCompletedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsCompletedSpecified {
            get {
                return this.measFsCompletedFieldSpecified;
            }
            set {
                this.measFsCompletedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measFsPointID {
            get {
                return this.measFsPointIDField;
            }
            set {
                this.measFsPointIDField = value;
            }
        }
        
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

        [System.Xml.Serialization.XmlAttribute("measFsPointRole")]
        public string MeasFsPointRole {
            get {
                return measFsPointRoleField.ToString();
            }
            set {
                if (string.IsNullOrEmpty(value)) {
                    measFsPointRoleField = Alrinor.Sprout.Data.LandXml.V12.purposeType.normal;
                    return;
                }
                try {
                    measFsPointRoleField = (Alrinor.Sprout.Data.LandXml.V12.purposeType)System.Enum.Parse(typeof(Alrinor.Sprout.Data.LandXml.V12.purposeType), value, true);
                    measFsPointRoleFieldSpecified = true;
                } catch (System.ArgumentException) {
                    measFsPointRoleField = Alrinor.Sprout.Data.LandXml.V12.purposeType.normal;
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsPointRoleSpecified {
            get {
                return this.measFsPointRoleFieldSpecified;
            }
            set {
                this.measFsPointRoleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string measFsNumberSets {
            get {
                return this.measFsNumberSetsField;
            }
            set {
                this.measFsNumberSetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsMeanAzimuth {
            get {
                return this.measFsMeanAzimuthField;
            }
            set {
                this.measFsMeanAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsMeanAzimuthSpecified {
            get {
                return this.measFsMeanAzimuthFieldSpecified;
            }
            set {
                this.measFsMeanAzimuthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsHzArcAverage {
            get {
                return this.measFsHzArcAverageField;
            }
            set {
                this.measFsHzArcAverageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsHzArcAverageSpecified {
            get {
                return this.measFsHzArcAverageFieldSpecified;
            }
            set {
                this.measFsHzArcAverageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsHzArcStdDev {
            get {
                return this.measFsHzArcStdDevField;
            }
            set {
                this.measFsHzArcStdDevField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsHzArcStdDevSpecified {
            get {
                return this.measFsHzArcStdDevFieldSpecified;
            }
            set {
                this.measFsHzArcStdDevFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsHzSpread {
            get {
                return this.measFsHzSpreadField;
            }
            set {
                this.measFsHzSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsHzSpreadSpecified {
            get {
                return this.measFsHzSpreadFieldSpecified;
            }
            set {
                this.measFsHzSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsMeanVert {
            get {
                return this.measFsMeanVertField;
            }
            set {
                this.measFsMeanVertField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsMeanVertSpecified {
            get {
                return this.measFsMeanVertFieldSpecified;
            }
            set {
                this.measFsMeanVertFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsVStdDev {
            get {
                return this.measFsVStdDevField;
            }
            set {
                this.measFsVStdDevField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsVStdDevSpecified {
            get {
                return this.measFsVStdDevFieldSpecified;
            }
            set {
                this.measFsVStdDevFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsVSpread {
            get {
                return this.measFsVSpreadField;
            }
            set {
                this.measFsVSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsVSpreadSpecified {
            get {
                return this.measFsVSpreadFieldSpecified;
            }
            set {
                this.measFsVSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsMeanDist {
            get {
                return this.measFsMeanDistField;
            }
            set {
                this.measFsMeanDistField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsMeanDistSpecified {
            get {
                return this.measFsMeanDistFieldSpecified;
            }
            set {
                this.measFsMeanDistFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsDistStdDev {
            get {
                return this.measFsDistStdDevField;
            }
            set {
                this.measFsDistStdDevField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsDistStdDevSpecified {
            get {
                return this.measFsDistStdDevFieldSpecified;
            }
            set {
                this.measFsDistStdDevFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double measFsDistSpread {
            get {
                return this.measFsDistSpreadField;
            }
            set {
                this.measFsDistSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measFsDistSpreadSpecified {
            get {
                return this.measFsDistSpreadFieldSpecified;
            }
            set {
                this.measFsDistSpreadFieldSpecified = value;
            }
        }
    }
}
