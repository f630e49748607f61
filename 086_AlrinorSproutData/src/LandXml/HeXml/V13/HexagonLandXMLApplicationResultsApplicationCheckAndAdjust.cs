using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCheckAndAdjust : ApplicationType {
        
        private long? checkAdjustCalibrationIDField;
        
        private double? checkAdjustDateTimeField;
        
        private double? checkAdjustInternalTempField;
        
        private string checkAdjustNoMeasField;
        
        private double? checkAdjustCompLongitudinalIndexAccuracyField;
        
        private double? checkAdjustCompTransversalIndexAccuracyField;
        
        private double? checkAdjustATRHzErrorAccuracyField;
        
        private double? checkAdjustCollimHzErrorAccuracyField;
        
        private double? checkAdjustTiltAxisErrorAccuracyField;
        
        private double? checkAdjustATRVErrorAccuracyField;
        
        private double? checkAdjustVerticalIndexErrorAccuracyField;
        
        private double? checkAdjustCompLongitudinalOldField;
        
        private double? checkAdjustCompTransversalOldField;
        
        private double? checkAdjustATRHzErrorOldField;
        
        private double? checkAdjustCollimHzErrorOldField;
        
        private double? checkAdjustTiltAxisErrorOldField;
        
        private double? checkAdjustATRVErrorOldField;
        
        private double? checkAdjustVerticalIndexErrorOldField;
        
        private double? checkAdjustOACHzOldField;
        
        private double? checkAdjustOACVOldField;
        
        private double? checkAdjustOACHzAverageField;
        
        private double? checkAdjustOACVAverageField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long CheckAdjustCalibrationID {
            get {
                if (this.checkAdjustCalibrationIDField.HasValue) {
                    return this.checkAdjustCalibrationIDField.Value;
                }
                return 0L;
            }
            set {
                this.checkAdjustCalibrationIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCalibrationIDSpecified {
            get {
                return this.checkAdjustCalibrationIDField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCalibrationIDField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustDateTime {
            get {
                if (this.checkAdjustDateTimeField.HasValue) {
                    return this.checkAdjustDateTimeField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustDateTimeSpecified {
            get {
                return this.checkAdjustDateTimeField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustDateTimeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustInternalTemp {
            get {
                if (this.checkAdjustInternalTempField.HasValue) {
                    return this.checkAdjustInternalTempField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustInternalTempField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustInternalTempSpecified {
            get {
                return this.checkAdjustInternalTempField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustInternalTempField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string CheckAdjustNoMeas {
            get {
                return this.checkAdjustNoMeasField;
            }
            set {
                this.checkAdjustNoMeasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompLongitudinalIndexAccuracy {
            get {
                if (this.checkAdjustCompLongitudinalIndexAccuracyField.HasValue) {
                    return this.checkAdjustCompLongitudinalIndexAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustCompLongitudinalIndexAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompLongitudinalIndexAccuracySpecified {
            get {
                return this.checkAdjustCompLongitudinalIndexAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCompLongitudinalIndexAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompTransversalIndexAccuracy {
            get {
                if (this.checkAdjustCompTransversalIndexAccuracyField.HasValue) {
                    return this.checkAdjustCompTransversalIndexAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustCompTransversalIndexAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompTransversalIndexAccuracySpecified {
            get {
                return this.checkAdjustCompTransversalIndexAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCompTransversalIndexAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRHzErrorAccuracy {
            get {
                if (this.checkAdjustATRHzErrorAccuracyField.HasValue) {
                    return this.checkAdjustATRHzErrorAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustATRHzErrorAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRHzErrorAccuracySpecified {
            get {
                return this.checkAdjustATRHzErrorAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustATRHzErrorAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCollimHzErrorAccuracy {
            get {
                if (this.checkAdjustCollimHzErrorAccuracyField.HasValue) {
                    return this.checkAdjustCollimHzErrorAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustCollimHzErrorAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCollimHzErrorAccuracySpecified {
            get {
                return this.checkAdjustCollimHzErrorAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCollimHzErrorAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustTiltAxisErrorAccuracy {
            get {
                if (this.checkAdjustTiltAxisErrorAccuracyField.HasValue) {
                    return this.checkAdjustTiltAxisErrorAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustTiltAxisErrorAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustTiltAxisErrorAccuracySpecified {
            get {
                return this.checkAdjustTiltAxisErrorAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustTiltAxisErrorAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRVErrorAccuracy {
            get {
                if (this.checkAdjustATRVErrorAccuracyField.HasValue) {
                    return this.checkAdjustATRVErrorAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustATRVErrorAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRVErrorAccuracySpecified {
            get {
                return this.checkAdjustATRVErrorAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustATRVErrorAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustVerticalIndexErrorAccuracy {
            get {
                if (this.checkAdjustVerticalIndexErrorAccuracyField.HasValue) {
                    return this.checkAdjustVerticalIndexErrorAccuracyField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustVerticalIndexErrorAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustVerticalIndexErrorAccuracySpecified {
            get {
                return this.checkAdjustVerticalIndexErrorAccuracyField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustVerticalIndexErrorAccuracyField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompLongitudinalOld {
            get {
                if (this.checkAdjustCompLongitudinalOldField.HasValue) {
                    return this.checkAdjustCompLongitudinalOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustCompLongitudinalOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompLongitudinalOldSpecified {
            get {
                return this.checkAdjustCompLongitudinalOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCompLongitudinalOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCompTransversalOld {
            get {
                if (this.checkAdjustCompTransversalOldField.HasValue) {
                    return this.checkAdjustCompTransversalOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustCompTransversalOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCompTransversalOldSpecified {
            get {
                return this.checkAdjustCompTransversalOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCompTransversalOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRHzErrorOld {
            get {
                if (this.checkAdjustATRHzErrorOldField.HasValue) {
                    return this.checkAdjustATRHzErrorOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustATRHzErrorOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRHzErrorOldSpecified {
            get {
                return this.checkAdjustATRHzErrorOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustATRHzErrorOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustCollimHzErrorOld {
            get {
                if (this.checkAdjustCollimHzErrorOldField.HasValue) {
                    return this.checkAdjustCollimHzErrorOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustCollimHzErrorOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustCollimHzErrorOldSpecified {
            get {
                return this.checkAdjustCollimHzErrorOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustCollimHzErrorOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustTiltAxisErrorOld {
            get {
                if (this.checkAdjustTiltAxisErrorOldField.HasValue) {
                    return this.checkAdjustTiltAxisErrorOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustTiltAxisErrorOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustTiltAxisErrorOldSpecified {
            get {
                return this.checkAdjustTiltAxisErrorOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustTiltAxisErrorOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustATRVErrorOld {
            get {
                if (this.checkAdjustATRVErrorOldField.HasValue) {
                    return this.checkAdjustATRVErrorOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustATRVErrorOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustATRVErrorOldSpecified {
            get {
                return this.checkAdjustATRVErrorOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustATRVErrorOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustVerticalIndexErrorOld {
            get {
                if (this.checkAdjustVerticalIndexErrorOldField.HasValue) {
                    return this.checkAdjustVerticalIndexErrorOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustVerticalIndexErrorOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustVerticalIndexErrorOldSpecified {
            get {
                return this.checkAdjustVerticalIndexErrorOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustVerticalIndexErrorOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACHzOld {
            get {
                if (this.checkAdjustOACHzOldField.HasValue) {
                    return this.checkAdjustOACHzOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustOACHzOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACHzOldSpecified {
            get {
                return this.checkAdjustOACHzOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustOACHzOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACVOld {
            get {
                if (this.checkAdjustOACVOldField.HasValue) {
                    return this.checkAdjustOACVOldField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustOACVOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACVOldSpecified {
            get {
                return this.checkAdjustOACVOldField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustOACVOldField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACHzAverage {
            get {
                if (this.checkAdjustOACHzAverageField.HasValue) {
                    return this.checkAdjustOACHzAverageField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustOACHzAverageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACHzAverageSpecified {
            get {
                return this.checkAdjustOACHzAverageField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustOACHzAverageField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CheckAdjustOACVAverage {
            get {
                if (this.checkAdjustOACVAverageField.HasValue) {
                    return this.checkAdjustOACVAverageField.Value;
                }
                return 0d;
            }
            set {
                this.checkAdjustOACVAverageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckAdjustOACVAverageSpecified {
            get {
                return this.checkAdjustOACVAverageField.HasValue;
            }
            set {
                if (!value) {
                    this.checkAdjustOACVAverageField = null;
                }
            }
        }
    }
}
