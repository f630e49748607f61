using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationCheckAndAdjust : ApplicationType {
        
        private long checkAdjustCalibrationIDField;
        
        private bool checkAdjustCalibrationIDFieldSpecified;
        
        private double checkAdjustDateTimeField;
        
        private bool checkAdjustDateTimeFieldSpecified;
        
        private double checkAdjustInternalTempField;
        
        private bool checkAdjustInternalTempFieldSpecified;
        
        private string checkAdjustNoMeasField;
        
        private double checkAdjustCompLongitudinalIndexAccuracyField;
        
        private bool checkAdjustCompLongitudinalIndexAccuracyFieldSpecified;
        
        private double checkAdjustCompTransversalIndexAccuracyField;
        
        private bool checkAdjustCompTransversalIndexAccuracyFieldSpecified;
        
        private double checkAdjustATRHzErrorAccuracyField;
        
        private bool checkAdjustATRHzErrorAccuracyFieldSpecified;
        
        private double checkAdjustCollimHzErrorAccuracyField;
        
        private bool checkAdjustCollimHzErrorAccuracyFieldSpecified;
        
        private double checkAdjustTiltAxisErrorAccuracyField;
        
        private bool checkAdjustTiltAxisErrorAccuracyFieldSpecified;
        
        private double checkAdjustATRVErrorAccuracyField;
        
        private bool checkAdjustATRVErrorAccuracyFieldSpecified;
        
        private double checkAdjustVerticalIndexErrorAccuracyField;
        
        private bool checkAdjustVerticalIndexErrorAccuracyFieldSpecified;
        
        private double checkAdjustCompLongitudinalOldField;
        
        private bool checkAdjustCompLongitudinalOldFieldSpecified;
        
        private double checkAdjustCompTransversalOldField;
        
        private bool checkAdjustCompTransversalOldFieldSpecified;
        
        private double checkAdjustATRHzErrorOldField;
        
        private bool checkAdjustATRHzErrorOldFieldSpecified;
        
        private double checkAdjustCollimHzErrorOldField;
        
        private bool checkAdjustCollimHzErrorOldFieldSpecified;
        
        private double checkAdjustTiltAxisErrorOldField;
        
        private bool checkAdjustTiltAxisErrorOldFieldSpecified;
        
        private double checkAdjustATRVErrorOldField;
        
        private bool checkAdjustATRVErrorOldFieldSpecified;
        
        private double checkAdjustVerticalIndexErrorOldField;
        
        private bool checkAdjustVerticalIndexErrorOldFieldSpecified;
        
        private double checkAdjustOACHzOldField;
        
        private bool checkAdjustOACHzOldFieldSpecified;
        
        private double checkAdjustOACVOldField;
        
        private bool checkAdjustOACVOldFieldSpecified;
        
        private double checkAdjustOACHzAverageField;
        
        private bool checkAdjustOACHzAverageFieldSpecified;
        
        private double checkAdjustOACVAverageField;
        
        private bool checkAdjustOACVAverageFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long CheckAdjustCalibrationID {
            get {
                return this.checkAdjustCalibrationIDField;
            }
            set {
                this.checkAdjustCalibrationIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCalibrationIDSpecified {
            get {
                return this.checkAdjustCalibrationIDFieldSpecified;
            }
            set {
                this.checkAdjustCalibrationIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustDateTime {
            get {
                return this.checkAdjustDateTimeField;
            }
            set {
                this.checkAdjustDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustDateTimeSpecified {
            get {
                return this.checkAdjustDateTimeFieldSpecified;
            }
            set {
                this.checkAdjustDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustInternalTemp {
            get {
                return this.checkAdjustInternalTempField;
            }
            set {
                this.checkAdjustInternalTempField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustInternalTempSpecified {
            get {
                return this.checkAdjustInternalTempFieldSpecified;
            }
            set {
                this.checkAdjustInternalTempFieldSpecified = value;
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
                return this.checkAdjustCompLongitudinalIndexAccuracyField;
            }
            set {
                this.checkAdjustCompLongitudinalIndexAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompLongitudinalIndexAccuracySpecified {
            get {
                return this.checkAdjustCompLongitudinalIndexAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustCompLongitudinalIndexAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompTransversalIndexAccuracy {
            get {
                return this.checkAdjustCompTransversalIndexAccuracyField;
            }
            set {
                this.checkAdjustCompTransversalIndexAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompTransversalIndexAccuracySpecified {
            get {
                return this.checkAdjustCompTransversalIndexAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustCompTransversalIndexAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRHzErrorAccuracy {
            get {
                return this.checkAdjustATRHzErrorAccuracyField;
            }
            set {
                this.checkAdjustATRHzErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRHzErrorAccuracySpecified {
            get {
                return this.checkAdjustATRHzErrorAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustATRHzErrorAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCollimHzErrorAccuracy {
            get {
                return this.checkAdjustCollimHzErrorAccuracyField;
            }
            set {
                this.checkAdjustCollimHzErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCollimHzErrorAccuracySpecified {
            get {
                return this.checkAdjustCollimHzErrorAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustCollimHzErrorAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustTiltAxisErrorAccuracy {
            get {
                return this.checkAdjustTiltAxisErrorAccuracyField;
            }
            set {
                this.checkAdjustTiltAxisErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustTiltAxisErrorAccuracySpecified {
            get {
                return this.checkAdjustTiltAxisErrorAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustTiltAxisErrorAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRVErrorAccuracy {
            get {
                return this.checkAdjustATRVErrorAccuracyField;
            }
            set {
                this.checkAdjustATRVErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRVErrorAccuracySpecified {
            get {
                return this.checkAdjustATRVErrorAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustATRVErrorAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustVerticalIndexErrorAccuracy {
            get {
                return this.checkAdjustVerticalIndexErrorAccuracyField;
            }
            set {
                this.checkAdjustVerticalIndexErrorAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustVerticalIndexErrorAccuracySpecified {
            get {
                return this.checkAdjustVerticalIndexErrorAccuracyFieldSpecified;
            }
            set {
                this.checkAdjustVerticalIndexErrorAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompLongitudinalOld {
            get {
                return this.checkAdjustCompLongitudinalOldField;
            }
            set {
                this.checkAdjustCompLongitudinalOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompLongitudinalOldSpecified {
            get {
                return this.checkAdjustCompLongitudinalOldFieldSpecified;
            }
            set {
                this.checkAdjustCompLongitudinalOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompTransversalOld {
            get {
                return this.checkAdjustCompTransversalOldField;
            }
            set {
                this.checkAdjustCompTransversalOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompTransversalOldSpecified {
            get {
                return this.checkAdjustCompTransversalOldFieldSpecified;
            }
            set {
                this.checkAdjustCompTransversalOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRHzErrorOld {
            get {
                return this.checkAdjustATRHzErrorOldField;
            }
            set {
                this.checkAdjustATRHzErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRHzErrorOldSpecified {
            get {
                return this.checkAdjustATRHzErrorOldFieldSpecified;
            }
            set {
                this.checkAdjustATRHzErrorOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCollimHzErrorOld {
            get {
                return this.checkAdjustCollimHzErrorOldField;
            }
            set {
                this.checkAdjustCollimHzErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCollimHzErrorOldSpecified {
            get {
                return this.checkAdjustCollimHzErrorOldFieldSpecified;
            }
            set {
                this.checkAdjustCollimHzErrorOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustTiltAxisErrorOld {
            get {
                return this.checkAdjustTiltAxisErrorOldField;
            }
            set {
                this.checkAdjustTiltAxisErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustTiltAxisErrorOldSpecified {
            get {
                return this.checkAdjustTiltAxisErrorOldFieldSpecified;
            }
            set {
                this.checkAdjustTiltAxisErrorOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRVErrorOld {
            get {
                return this.checkAdjustATRVErrorOldField;
            }
            set {
                this.checkAdjustATRVErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRVErrorOldSpecified {
            get {
                return this.checkAdjustATRVErrorOldFieldSpecified;
            }
            set {
                this.checkAdjustATRVErrorOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustVerticalIndexErrorOld {
            get {
                return this.checkAdjustVerticalIndexErrorOldField;
            }
            set {
                this.checkAdjustVerticalIndexErrorOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustVerticalIndexErrorOldSpecified {
            get {
                return this.checkAdjustVerticalIndexErrorOldFieldSpecified;
            }
            set {
                this.checkAdjustVerticalIndexErrorOldFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACHzOld {
            get {
                return this.checkAdjustOACHzOldField;
            }
            set {
                this.checkAdjustOACHzOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACHzOldSpecified {
            get {
                return this.checkAdjustOACHzOldFieldSpecified;
            }
            set {
                this.checkAdjustOACHzOldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACVOld {
            get {
                return this.checkAdjustOACVOldField;
            }
            set {
                this.checkAdjustOACVOldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACVOldSpecified {
            get {
                return this.checkAdjustOACVOldFieldSpecified;
            }
            set {
                this.checkAdjustOACVOldFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACHzAverage {
            get {
                return this.checkAdjustOACHzAverageField;
            }
            set {
                this.checkAdjustOACHzAverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACHzAverageSpecified {
            get {
                return this.checkAdjustOACHzAverageFieldSpecified;
            }
            set {
                this.checkAdjustOACHzAverageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACVAverage {
            get {
                return this.checkAdjustOACVAverageField;
            }
            set {
                this.checkAdjustOACVAverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACVAverageSpecified {
            get {
                return this.checkAdjustOACVAverageFieldSpecified;
            }
            set {
                this.checkAdjustOACVAverageFieldSpecified = value;
            }
        }
    }
}
