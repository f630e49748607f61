using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScaleMatchPoints : COGOCommon {
        
        private COGOSourceTargetPointsCommon[] cOGOSourceTargetPointsField;
        
        private string cOGOShiftRotateScaleNumberCommonPtPairsField;
        
        private string cOGOShiftRotateScaleNumberPointsSkippedField;
        
        private string cOGOShiftRotateScaleNumberPointsCreatedField;
        
        private System.Nullable<double> cOGOShiftRotateScaleRotationField;
        
        private System.Nullable<double> cOGOShiftRotateScaleSetScaleField;
        
        private System.Nullable<double> cOGOShiftRotateScaleEastShiftField;
        
        private System.Nullable<double> cOGOShiftRotateScaleNorthShiftField;
        
        private System.Nullable<double> cOGOShiftRotateScaleHeightShiftField;
        
        /// <remarks/>
        [XmlElementAttribute("COGOSourceTargetPoints")]
        public COGOSourceTargetPointsCommon[] COGOSourceTargetPoints {
            get {
                return this.cOGOSourceTargetPointsField;
            }
            set {
                this.cOGOSourceTargetPointsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string COGOShiftRotateScaleNumberCommonPtPairs {
            get {
                return this.cOGOShiftRotateScaleNumberCommonPtPairsField;
            }
            set {
                this.cOGOShiftRotateScaleNumberCommonPtPairsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string COGOShiftRotateScaleNumberPointsSkipped {
            get {
                return this.cOGOShiftRotateScaleNumberPointsSkippedField;
            }
            set {
                this.cOGOShiftRotateScaleNumberPointsSkippedField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string COGOShiftRotateScaleNumberPointsCreated {
            get {
                return this.cOGOShiftRotateScaleNumberPointsCreatedField;
            }
            set {
                this.cOGOShiftRotateScaleNumberPointsCreatedField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleRotation {
            get {
                if ((this.cOGOShiftRotateScaleRotationField.HasValue == true)) {
                    return this.cOGOShiftRotateScaleRotationField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.cOGOShiftRotateScaleRotationField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleRotationSpecified {
            get {
                return this.cOGOShiftRotateScaleRotationField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleRotationField = null;
                }
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSetScale {
            get {
                if ((this.cOGOShiftRotateScaleSetScaleField.HasValue == true)) {
                    return this.cOGOShiftRotateScaleSetScaleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.cOGOShiftRotateScaleSetScaleField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSetScaleSpecified {
            get {
                return this.cOGOShiftRotateScaleSetScaleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleSetScaleField = null;
                }
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleEastShift {
            get {
                if ((this.cOGOShiftRotateScaleEastShiftField.HasValue == true)) {
                    return this.cOGOShiftRotateScaleEastShiftField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.cOGOShiftRotateScaleEastShiftField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleEastShiftSpecified {
            get {
                return this.cOGOShiftRotateScaleEastShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleEastShiftField = null;
                }
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleNorthShift {
            get {
                if ((this.cOGOShiftRotateScaleNorthShiftField.HasValue == true)) {
                    return this.cOGOShiftRotateScaleNorthShiftField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.cOGOShiftRotateScaleNorthShiftField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleNorthShiftSpecified {
            get {
                return this.cOGOShiftRotateScaleNorthShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleNorthShiftField = null;
                }
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public double COGOShiftRotateScaleHeightShift {
            get {
                if ((this.cOGOShiftRotateScaleHeightShiftField.HasValue == true)) {
                    return this.cOGOShiftRotateScaleHeightShiftField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.cOGOShiftRotateScaleHeightShiftField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleHeightShiftSpecified {
            get {
                return this.cOGOShiftRotateScaleHeightShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOShiftRotateScaleHeightShiftField = null;
                }
            }
        }
    }
}
