namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SOACommon : ApplicationType
    {
        private string sOAJobNameField;
        private bool? sOAAutoSurveyPointsField;
        private string sOANumberOfSetsField;
        private string sOANoPointsListSetField;
        private string sOANumberOfPointsField;
        private string sOACurrentSetNumberField;
        private string sOAPointIDField;
        private string sOAComputedPointIDField;
        private string sOAPointRoleField;
        private double? sOAMeanErrorField;
        private double? sOASingleErrorField;
        private double? sOAAverageField;
        private double? sOAMeanObservationField;
        private double? sOAResidualField;
        private double? sOACorrectAzimuthField;
        private double? sOADeltaAzimuthField;
        private string sOARefPointIDField;
        private double? sOAAzSetMeanField;
        private double? sOADistSetMeanField;
        private double? sOAVSetMeanField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAJobName {
            get {
                return this.sOAJobNameField;
            }
            set {
                this.sOAJobNameField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SOAAutoSurveyPoints {
            get {
                if ((this.sOAAutoSurveyPointsField.HasValue == false))
                {
                    return false;
                }
                return this.sOAAutoSurveyPointsField.Value;
            }
            set {
                this.sOAAutoSurveyPointsField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAutoSurveyPointsSpecified {
            get {
                return this.sOAAutoSurveyPointsField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAAutoSurveyPointsField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOANumberOfSets {
            get {
                return this.sOANumberOfSetsField;
            }
            set {
                this.sOANumberOfSetsField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOANoPointsListSet {
            get {
                return this.sOANoPointsListSetField;
            }
            set {
                this.sOANoPointsListSetField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOANumberOfPoints {
            get {
                return this.sOANumberOfPointsField;
            }
            set {
                this.sOANumberOfPointsField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOACurrentSetNumber {
            get {
                return this.sOACurrentSetNumberField;
            }
            set {
                this.sOACurrentSetNumberField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAPointID {
            get {
                return this.sOAPointIDField;
            }
            set {
                this.sOAPointIDField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAComputedPointID {
            get {
                return this.sOAComputedPointIDField;
            }
            set {
                this.sOAComputedPointIDField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAPointRole {
            get {
                return this.sOAPointRoleField;
            }
            set {
                this.sOAPointRoleField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanError {
            get {
                if ((this.sOAMeanErrorField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOAMeanErrorField.Value;
            }
            set {
                this.sOAMeanErrorField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanErrorSpecified {
            get {
                return this.sOAMeanErrorField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAMeanErrorField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOASingleError {
            get {
                if ((this.sOASingleErrorField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOASingleErrorField.Value;
            }
            set {
                this.sOASingleErrorField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOASingleErrorSpecified {
            get {
                return this.sOASingleErrorField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOASingleErrorField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAAverage {
            get {
                if ((this.sOAAverageField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOAAverageField.Value;
            }
            set {
                this.sOAAverageField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAverageSpecified {
            get {
                return this.sOAAverageField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAAverageField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanObservation {
            get {
                if ((this.sOAMeanObservationField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOAMeanObservationField.Value;
            }
            set {
                this.sOAMeanObservationField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanObservationSpecified {
            get {
                return this.sOAMeanObservationField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAMeanObservationField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAResidual {
            get {
                if ((this.sOAResidualField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOAResidualField.Value;
            }
            set {
                this.sOAResidualField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAResidualSpecified {
            get {
                return this.sOAResidualField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAResidualField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOACorrectAzimuth {
            get {
                if ((this.sOACorrectAzimuthField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOACorrectAzimuthField.Value;
            }
            set {
                this.sOACorrectAzimuthField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOACorrectAzimuthSpecified {
            get {
                return this.sOACorrectAzimuthField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOACorrectAzimuthField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOADeltaAzimuth {
            get {
                if ((this.sOADeltaAzimuthField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOADeltaAzimuthField.Value;
            }
            set {
                this.sOADeltaAzimuthField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOADeltaAzimuthSpecified {
            get {
                return this.sOADeltaAzimuthField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOADeltaAzimuthField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOARefPointID {
            get {
                return this.sOARefPointIDField;
            }
            set {
                this.sOARefPointIDField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAAzSetMean {
            get {
                if ((this.sOAAzSetMeanField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOAAzSetMeanField.Value;
            }
            set {
                this.sOAAzSetMeanField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAzSetMeanSpecified {
            get {
                return this.sOAAzSetMeanField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAAzSetMeanField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOADistSetMean {
            get {
                if ((this.sOADistSetMeanField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOADistSetMeanField.Value;
            }
            set {
                this.sOADistSetMeanField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOADistSetMeanSpecified {
            get {
                return this.sOADistSetMeanField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOADistSetMeanField = null;
                }
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAVSetMean {
            get {
                if ((this.sOAVSetMeanField.HasValue == false))
                {
                    return 0D;
                }
                return this.sOAVSetMeanField.Value;
            }
            set {
                this.sOAVSetMeanField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAVSetMeanSpecified {
            get {
                return this.sOAVSetMeanField.HasValue;
            }
            set {
                if ((value == false))
                {
                    this.sOAVSetMeanField = null;
                }
            }
        }
    }
}
