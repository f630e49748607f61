namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAJobName {
            get {
                return this.sOAJobNameField;
            }
            set {
                this.sOAJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SOAAutoSurveyPoints {
            get {
                return this.sOAAutoSurveyPointsField;
            }
            set {
                this.sOAAutoSurveyPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAutoSurveyPointsSpecified {
            get {
                return this.sOAAutoSurveyPointsFieldSpecified;
            }
            set {
                this.sOAAutoSurveyPointsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOANumberOfSets {
            get {
                return this.sOANumberOfSetsField;
            }
            set {
                this.sOANumberOfSetsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOANoPointsListSet {
            get {
                return this.sOANoPointsListSetField;
            }
            set {
                this.sOANoPointsListSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOANumberOfPoints {
            get {
                return this.sOANumberOfPointsField;
            }
            set {
                this.sOANumberOfPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SOACurrentSetNumber {
            get {
                return this.sOACurrentSetNumberField;
            }
            set {
                this.sOACurrentSetNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAPointID {
            get {
                return this.sOAPointIDField;
            }
            set {
                this.sOAPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAComputedPointID {
            get {
                return this.sOAComputedPointIDField;
            }
            set {
                this.sOAComputedPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOAPointRole {
            get {
                return this.sOAPointRoleField;
            }
            set {
                this.sOAPointRoleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanError {
            get {
                return this.sOAMeanErrorField;
            }
            set {
                this.sOAMeanErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanErrorSpecified {
            get {
                return this.sOAMeanErrorFieldSpecified;
            }
            set {
                this.sOAMeanErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOASingleError {
            get {
                return this.sOASingleErrorField;
            }
            set {
                this.sOASingleErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOASingleErrorSpecified {
            get {
                return this.sOASingleErrorFieldSpecified;
            }
            set {
                this.sOASingleErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAAverage {
            get {
                return this.sOAAverageField;
            }
            set {
                this.sOAAverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAverageSpecified {
            get {
                return this.sOAAverageFieldSpecified;
            }
            set {
                this.sOAAverageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAMeanObservation {
            get {
                return this.sOAMeanObservationField;
            }
            set {
                this.sOAMeanObservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAMeanObservationSpecified {
            get {
                return this.sOAMeanObservationFieldSpecified;
            }
            set {
                this.sOAMeanObservationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAResidual {
            get {
                return this.sOAResidualField;
            }
            set {
                this.sOAResidualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAResidualSpecified {
            get {
                return this.sOAResidualFieldSpecified;
            }
            set {
                this.sOAResidualFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOADeltaAzimuth {
            get {
                return this.sOADeltaAzimuthField;
            }
            set {
                this.sOADeltaAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOADeltaAzimuthSpecified {
            get {
                return this.sOADeltaAzimuthFieldSpecified;
            }
            set {
                this.sOADeltaAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOARefPointID {
            get {
                return this.sOARefPointIDField;
            }
            set {
                this.sOARefPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAAzSetMean {
            get {
                return this.sOAAzSetMeanField;
            }
            set {
                this.sOAAzSetMeanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOAAzSetMeanSpecified {
            get {
                return this.sOAAzSetMeanFieldSpecified;
            }
            set {
                this.sOAAzSetMeanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOADistSetMean {
            get {
                return this.sOADistSetMeanField;
            }
            set {
                this.sOADistSetMeanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SOADistSetMeanSpecified {
            get {
                return this.sOADistSetMeanFieldSpecified;
            }
            set {
                this.sOADistSetMeanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SOAVSetMean {
            get {
                return this.sOAVSetMeanField;
            }
            set {
                this.sOAVSetMeanField = value;
            }
        }
        
        /// <remarks/>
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
