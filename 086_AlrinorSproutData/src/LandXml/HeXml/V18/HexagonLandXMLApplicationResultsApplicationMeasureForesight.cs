namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;


    [GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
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
        
        [XmlElementAttribute("MeasFsRawData", Order=0)]
        public HexagonLandXMLApplicationResultsApplicationMeasureForesightMeasFsRawData[] MeasFsRawData{
            get{
                return this.measFsRawDataField;
            }
            set {
                this.measFsRawDataField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string measFsID {
            get {
                return this.measFsIDField;
            }
            set {
                this.measFsIDField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public bool measFsCompleted {
            get {
                return this.measFsCompletedField;
            }
            set {
                this.measFsCompletedField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsCompletedSpecified {
            get {
                return this.measFsCompletedFieldSpecified;
            }
            set {
                this.measFsCompletedFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string measFsPointID {
            get {
                return this.measFsPointIDField;
            }
            set {
                this.measFsPointIDField = value;
            }
        }

        [XmlAttributeAttribute()]
        [XmlIgnoreAttribute()]
        public Alrinor.Sprout.Data.LandXml.V12.purposeType measFsPointRole
        {
            get
            {
                return this.measFsPointRoleField;
            }
            set
            {
                this.measFsPointRoleField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute("measFsPointRole")]
        public string MeasFsPointRole {
            get {
                return this.measFsPointRoleField.ToString();
            }
            set {
                if ((string.IsNullOrEmpty(value))) {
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
        
        [XmlIgnoreAttribute()]
        public bool measFsPointRoleSpecified {
            get {
                return this.measFsPointRoleFieldSpecified;
            }
            set {
                this.measFsPointRoleFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="integer")]
        public string measFsNumberSets {
            get {
                return this.measFsNumberSetsField;
            }
            set {
                this.measFsNumberSetsField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsMeanAzimuth {
            get {
                return this.measFsMeanAzimuthField;
            }
            set {
                this.measFsMeanAzimuthField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsMeanAzimuthSpecified {
            get {
                return this.measFsMeanAzimuthFieldSpecified;
            }
            set {
                this.measFsMeanAzimuthFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsHzArcAverage {
            get {
                return this.measFsHzArcAverageField;
            }
            set {
                this.measFsHzArcAverageField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsHzArcAverageSpecified {
            get {
                return this.measFsHzArcAverageFieldSpecified;
            }
            set {
                this.measFsHzArcAverageFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsHzArcStdDev {
            get {
                return this.measFsHzArcStdDevField;
            }
            set {
                this.measFsHzArcStdDevField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsHzArcStdDevSpecified {
            get {
                return this.measFsHzArcStdDevFieldSpecified;
            }
            set {
                this.measFsHzArcStdDevFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsHzSpread {
            get {
                return this.measFsHzSpreadField;
            }
            set {
                this.measFsHzSpreadField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsHzSpreadSpecified {
            get {
                return this.measFsHzSpreadFieldSpecified;
            }
            set {
                this.measFsHzSpreadFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsMeanVert {
            get {
                return this.measFsMeanVertField;
            }
            set {
                this.measFsMeanVertField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsMeanVertSpecified {
            get {
                return this.measFsMeanVertFieldSpecified;
            }
            set {
                this.measFsMeanVertFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsVStdDev {
            get {
                return this.measFsVStdDevField;
            }
            set {
                this.measFsVStdDevField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsVStdDevSpecified {
            get {
                return this.measFsVStdDevFieldSpecified;
            }
            set {
                this.measFsVStdDevFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsVSpread {
            get {
                return this.measFsVSpreadField;
            }
            set {
                this.measFsVSpreadField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsVSpreadSpecified {
            get {
                return this.measFsVSpreadFieldSpecified;
            }
            set {
                this.measFsVSpreadFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsMeanDist {
            get {
                return this.measFsMeanDistField;
            }
            set {
                this.measFsMeanDistField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsMeanDistSpecified {
            get {
                return this.measFsMeanDistFieldSpecified;
            }
            set {
                this.measFsMeanDistFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsDistStdDev {
            get {
                return this.measFsDistStdDevField;
            }
            set {
                this.measFsDistStdDevField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsDistStdDevSpecified {
            get {
                return this.measFsDistStdDevFieldSpecified;
            }
            set {
                this.measFsDistStdDevFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public double measFsDistSpread {
            get {
                return this.measFsDistSpreadField;
            }
            set {
                this.measFsDistSpreadField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool measFsDistSpreadSpecified {
            get {
                return this.measFsDistSpreadFieldSpecified;
            }
            set {
                this.measFsDistSpreadFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string measFsTPSSetupID {
            get {
                return this.measFsTPSSetupIDField;
            }
            set {
                this.measFsTPSSetupIDField = value;
            }
        }
    }
    
}
