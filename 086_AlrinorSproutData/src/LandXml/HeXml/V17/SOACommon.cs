using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class SOACommon : ApplicationType {
        
        private string sOAJobNameField;

        private bool sOAAutoSurveyPointsField;

        private bool sOAAutoSurveyPointsFieldSpecified;

        private string sOANumberOfSetsField;

        private string sOANoPointsListSetField;

        private string sOANumberOfPointsField;

        private string sOACurrentSetNumberField;

        private string sOAPointIDField;

        private string sOAComputedPointIDField;

        private string sOAPointRoleField;

        private double sOAMeanErrorField;

        private bool sOAMeanErrorFieldSpecified;

        private double sOASingleErrorField;

        private bool sOASingleErrorFieldSpecified;

        private double sOAAverageField;

        private bool sOAAverageFieldSpecified;

        private double sOAMeanObservationField;

        private bool sOAMeanObservationFieldSpecified;

        private double sOAResidualField;

        private bool sOAResidualFieldSpecified;

        private double sOADeltaAzimuthField;

        private bool sOADeltaAzimuthFieldSpecified;

        private string sOARefPointIDField;

        private double sOAAzSetMeanField;

        private bool sOAAzSetMeanFieldSpecified;

        private double sOADistSetMeanField;

        private bool sOADistSetMeanFieldSpecified;

        private double sOAVSetMeanField;

        private bool sOAVSetMeanFieldSpecified;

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
                return this.sOAAutoSurveyPointsField;
            }
            set {
                this.sOAAutoSurveyPointsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAutoSurveyPointsSpecified {
            get {
                return this.sOAAutoSurveyPointsFieldSpecified;
            }
            set {
                this.sOAAutoSurveyPointsFieldSpecified = value;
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
                return this.sOAMeanErrorField;
            }
            set {
                this.sOAMeanErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanErrorSpecified {
            get {
                return this.sOAMeanErrorFieldSpecified;
            }
            set {
                this.sOAMeanErrorFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOASingleError {
            get {
                return this.sOASingleErrorField;
            }
            set {
                this.sOASingleErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOASingleErrorSpecified {
            get {
                return this.sOASingleErrorFieldSpecified;
            }
            set {
                this.sOASingleErrorFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAAverage {
            get {
                return this.sOAAverageField;
            }
            set {
                this.sOAAverageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAverageSpecified {
            get {
                return this.sOAAverageFieldSpecified;
            }
            set {
                this.sOAAverageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanObservation {
            get {
                return this.sOAMeanObservationField;
            }
            set {
                this.sOAMeanObservationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanObservationSpecified {
            get {
                return this.sOAMeanObservationFieldSpecified;
            }
            set {
                this.sOAMeanObservationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAResidual {
            get {
                return this.sOAResidualField;
            }
            set {
                this.sOAResidualField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAResidualSpecified {
            get {
                return this.sOAResidualFieldSpecified;
            }
            set {
                this.sOAResidualFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOADeltaAzimuth {
            get {
                return this.sOADeltaAzimuthField;
            }
            set {
                this.sOADeltaAzimuthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOADeltaAzimuthSpecified {
            get {
                return this.sOADeltaAzimuthFieldSpecified;
            }
            set {
                this.sOADeltaAzimuthFieldSpecified = value;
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
                return this.sOAAzSetMeanField;
            }
            set {
                this.sOAAzSetMeanField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAzSetMeanSpecified {
            get {
                return this.sOAAzSetMeanFieldSpecified;
            }
            set {
                this.sOAAzSetMeanFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOADistSetMean {
            get {
                return this.sOADistSetMeanField;
            }
            set {
                this.sOADistSetMeanField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOADistSetMeanSpecified {
            get {
                return this.sOADistSetMeanFieldSpecified;
            }
            set {
                this.sOADistSetMeanFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAVSetMean {
            get {
                return this.sOAVSetMeanField;
            }
            set {
                this.sOAVSetMeanField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAVSetMeanSpecified {
            get {
                return this.sOAVSetMeanFieldSpecified;
            }
            set {
                this.sOAVSetMeanFieldSpecified = value;
            }
        }
    }
}
