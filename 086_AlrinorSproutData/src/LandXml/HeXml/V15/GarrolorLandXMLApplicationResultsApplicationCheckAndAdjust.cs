namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.garrolor.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.garrolor.com/schema/HeXML-1.5", IsNullable=false)]
    public class GarrolorLandXMLApplicationResultsApplicationCheckAndAdjust : ApplicationType {
        
        private System.Nullable<long> checkAdjustCalibrationIDField;
        
        private System.Nullable<double> checkAdjustDateTimeField;
        
        private System.Nullable<double> checkAdjustInternalTempField;
        
        private string checkAdjustNoMeasField;
        
        private System.Nullable<double> checkAdjustCompLongitudinalIndexAccuracyField;
        
        private System.Nullable<double> checkAdjustCompTransversalIndexAccuracyField;
        
        private System.Nullable<double> checkAdjustATRHzErrorAccuracyField;
        
        private System.Nullable<double> checkAdjustCollimHzErrorAccuracyField;
        
        private System.Nullable<double> checkAdjustTiltAxisErrorAccuracyField;
        
        private System.Nullable<double> checkAdjustATRVErrorAccuracyField;
        
        private System.Nullable<double> checkAdjustVerticalIndexErrorAccuracyField;
        
        private System.Nullable<double> checkAdjustCompLongitudinalOldField;
        
        private System.Nullable<double> checkAdjustCompTransversalOldField;
        
        private System.Nullable<double> checkAdjustATRHzErrorOldField;
        
        private System.Nullable<double> checkAdjustCollimHzErrorOldField;
        
        private System.Nullable<double> checkAdjustTiltAxisErrorOldField;
        
        private System.Nullable<double> checkAdjustATRVErrorOldField;
        
        private System.Nullable<double> checkAdjustVerticalIndexErrorOldField;
        
        private System.Nullable<double> checkAdjustOACHzOldField;
        
        private System.Nullable<double> checkAdjustOACVOldField;
        
        private System.Nullable<double> checkAdjustOACHzAverageField;
        
        private System.Nullable<double> checkAdjustOACVAverageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long CheckAdjustCalibrationID {
            get {
                if ((this.checkAdjustCalibrationIDField.HasValue == true)) {
                    return this.checkAdjustCalibrationIDField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCalibrationIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCalibrationIDSpecified {
            get {
                return this.checkAdjustCalibrationIDField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCalibrationIDField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustDateTime {
            get {
                if ((this.checkAdjustDateTimeField.HasValue == true)) {
                    return this.checkAdjustDateTimeField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustDateTimeSpecified {
            get {
                return this.checkAdjustDateTimeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustDateTimeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustInternalTemp {
            get {
                if ((this.checkAdjustInternalTempField.HasValue == true)) {
                    return this.checkAdjustInternalTempField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustInternalTempField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustInternalTempSpecified {
            get {
                return this.checkAdjustInternalTempField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustInternalTempField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string CheckAdjustNoMeas {
            get {
                return this.checkAdjustNoMeasField;
            }
            set {
                this.checkAdjustNoMeasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompLongitudinalIndexAccuracy {
            get {
                if ((this.checkAdjustCompLongitudinalIndexAccuracyField.HasValue == true)) {
                    return this.checkAdjustCompLongitudinalIndexAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCompLongitudinalIndexAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompLongitudinalIndexAccuracySpecified {
            get {
                return this.checkAdjustCompLongitudinalIndexAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCompLongitudinalIndexAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompTransversalIndexAccuracy {
            get {
                if ((this.checkAdjustCompTransversalIndexAccuracyField.HasValue == true)) {
                    return this.checkAdjustCompTransversalIndexAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCompTransversalIndexAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompTransversalIndexAccuracySpecified {
            get {
                return this.checkAdjustCompTransversalIndexAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCompTransversalIndexAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRHzErrorAccuracy {
            get {
                if ((this.checkAdjustATRHzErrorAccuracyField.HasValue == true)) {
                    return this.checkAdjustATRHzErrorAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustATRHzErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRHzErrorAccuracySpecified {
            get {
                return this.checkAdjustATRHzErrorAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustATRHzErrorAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCollimHzErrorAccuracy {
            get {
                if ((this.checkAdjustCollimHzErrorAccuracyField.HasValue == true)) {
                    return this.checkAdjustCollimHzErrorAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCollimHzErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCollimHzErrorAccuracySpecified {
            get {
                return this.checkAdjustCollimHzErrorAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCollimHzErrorAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustTiltAxisErrorAccuracy {
            get {
                if ((this.checkAdjustTiltAxisErrorAccuracyField.HasValue == true)) {
                    return this.checkAdjustTiltAxisErrorAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustTiltAxisErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustTiltAxisErrorAccuracySpecified {
            get {
                return this.checkAdjustTiltAxisErrorAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustTiltAxisErrorAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRVErrorAccuracy {
            get {
                if ((this.checkAdjustATRVErrorAccuracyField.HasValue == true)) {
                    return this.checkAdjustATRVErrorAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustATRVErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRVErrorAccuracySpecified {
            get {
                return this.checkAdjustATRVErrorAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustATRVErrorAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustVerticalIndexErrorAccuracy {
            get {
                if ((this.checkAdjustVerticalIndexErrorAccuracyField.HasValue == true)) {
                    return this.checkAdjustVerticalIndexErrorAccuracyField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustVerticalIndexErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustVerticalIndexErrorAccuracySpecified {
            get {
                return this.checkAdjustVerticalIndexErrorAccuracyField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustVerticalIndexErrorAccuracyField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompLongitudinalOld {
            get {
                if ((this.checkAdjustCompLongitudinalOldField.HasValue == true)) {
                    return this.checkAdjustCompLongitudinalOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCompLongitudinalOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompLongitudinalOldSpecified {
            get {
                return this.checkAdjustCompLongitudinalOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCompLongitudinalOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompTransversalOld {
            get {
                if ((this.checkAdjustCompTransversalOldField.HasValue == true)) {
                    return this.checkAdjustCompTransversalOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCompTransversalOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompTransversalOldSpecified {
            get {
                return this.checkAdjustCompTransversalOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCompTransversalOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRHzErrorOld {
            get {
                if ((this.checkAdjustATRHzErrorOldField.HasValue == true)) {
                    return this.checkAdjustATRHzErrorOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustATRHzErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRHzErrorOldSpecified {
            get {
                return this.checkAdjustATRHzErrorOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustATRHzErrorOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCollimHzErrorOld {
            get {
                if ((this.checkAdjustCollimHzErrorOldField.HasValue == true)) {
                    return this.checkAdjustCollimHzErrorOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustCollimHzErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCollimHzErrorOldSpecified {
            get {
                return this.checkAdjustCollimHzErrorOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustCollimHzErrorOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustTiltAxisErrorOld {
            get {
                if ((this.checkAdjustTiltAxisErrorOldField.HasValue == true)) {
                    return this.checkAdjustTiltAxisErrorOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustTiltAxisErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustTiltAxisErrorOldSpecified {
            get {
                return this.checkAdjustTiltAxisErrorOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustTiltAxisErrorOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRVErrorOld {
            get {
                if ((this.checkAdjustATRVErrorOldField.HasValue == true)) {
                    return this.checkAdjustATRVErrorOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustATRVErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRVErrorOldSpecified {
            get {
                return this.checkAdjustATRVErrorOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustATRVErrorOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustVerticalIndexErrorOld {
            get {
                if ((this.checkAdjustVerticalIndexErrorOldField.HasValue == true)) {
                    return this.checkAdjustVerticalIndexErrorOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustVerticalIndexErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustVerticalIndexErrorOldSpecified {
            get {
                return this.checkAdjustVerticalIndexErrorOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustVerticalIndexErrorOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACHzOld {
            get {
                if ((this.checkAdjustOACHzOldField.HasValue == true)) {
                    return this.checkAdjustOACHzOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustOACHzOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACHzOldSpecified {
            get {
                return this.checkAdjustOACHzOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustOACHzOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACVOld {
            get {
                if ((this.checkAdjustOACVOldField.HasValue == true)) {
                    return this.checkAdjustOACVOldField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustOACVOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACVOldSpecified {
            get {
                return this.checkAdjustOACVOldField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustOACVOldField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACHzAverage {
            get {
                if ((this.checkAdjustOACHzAverageField.HasValue == true)) {
                    return this.checkAdjustOACHzAverageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustOACHzAverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACHzAverageSpecified {
            get {
                return this.checkAdjustOACHzAverageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustOACHzAverageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACVAverage {
            get {
                if ((this.checkAdjustOACVAverageField.HasValue == true)) {
                    return this.checkAdjustOACVAverageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.checkAdjustOACVAverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACVAverageSpecified {
            get {
                return this.checkAdjustOACVAverageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.checkAdjustOACVAverageField = null;
                }
            }
        }
    }
}
