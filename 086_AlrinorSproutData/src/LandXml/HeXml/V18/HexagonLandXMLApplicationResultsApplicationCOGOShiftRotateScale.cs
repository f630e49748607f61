namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale : COGOCommon {
        
        private COGOSourceTargetPointsCommon[] cOGOSourceTargetPointsField;
        
        private string cOGOShiftRotateScaleNumberCommonPtPairsField;
        
        private string cOGOShiftRotateScaleNumberPointsSkippedField;
        
        private string cOGOShiftRotateScaleNumberPointsCreatedField;
        
        private double cOGOShiftRotateScaleRotationField;
        
        private bool cOGOShiftRotateScaleRotationFieldSpecified;
        
        private double cOGOShiftRotateScaleSetScaleField;
        
        private bool cOGOShiftRotateScaleSetScaleFieldSpecified;
        
        private double cOGOShiftRotateScaleEastShiftField;
        
        private bool cOGOShiftRotateScaleEastShiftFieldSpecified;
        
        private double cOGOShiftRotateScaleNorthShiftField;
        
        private bool cOGOShiftRotateScaleNorthShiftFieldSpecified;
        
        private double cOGOShiftRotateScaleHeightShiftField;
        
        private bool cOGOShiftRotateScaleHeightShiftFieldSpecified;

        public HexagonLandXMLApplicationResultsApplicationCOGOShiftRotateScale() {
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("COGOSourceTargetPoints", Order=0)]
        public COGOSourceTargetPointsCommon[] COGOSourceTargetPoints {
            get {
                return this.cOGOSourceTargetPointsField;
            }
            set {
                this.cOGOSourceTargetPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOShiftRotateScaleNumberCommonPtPairs {
            get {
                return this.cOGOShiftRotateScaleNumberCommonPtPairsField;
            }
            set {
                this.cOGOShiftRotateScaleNumberCommonPtPairsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOShiftRotateScaleNumberPointsSkipped {
            get {
                return this.cOGOShiftRotateScaleNumberPointsSkippedField;
            }
            set {
                this.cOGOShiftRotateScaleNumberPointsSkippedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOShiftRotateScaleNumberPointsCreated {
            get {
                return this.cOGOShiftRotateScaleNumberPointsCreatedField;
            }
            set {
                this.cOGOShiftRotateScaleNumberPointsCreatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleRotation {
            get {
                return this.cOGOShiftRotateScaleRotationField;
            }
            set {
                this.cOGOShiftRotateScaleRotationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleRotationSpecified {
            get {
                return this.cOGOShiftRotateScaleRotationFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleRotationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleSetScale {
            get {
                return this.cOGOShiftRotateScaleSetScaleField;
            }
            set {
                this.cOGOShiftRotateScaleSetScaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleSetScaleSpecified {
            get {
                return this.cOGOShiftRotateScaleSetScaleFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleSetScaleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleEastShift {
            get {
                return this.cOGOShiftRotateScaleEastShiftField;
            }
            set {
                this.cOGOShiftRotateScaleEastShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleEastShiftSpecified {
            get {
                return this.cOGOShiftRotateScaleEastShiftFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleEastShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleNorthShift {
            get {
                return this.cOGOShiftRotateScaleNorthShiftField;
            }
            set {
                this.cOGOShiftRotateScaleNorthShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleNorthShiftSpecified {
            get {
                return this.cOGOShiftRotateScaleNorthShiftFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleNorthShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOShiftRotateScaleHeightShift {
            get {
                return this.cOGOShiftRotateScaleHeightShiftField;
            }
            set {
                this.cOGOShiftRotateScaleHeightShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOShiftRotateScaleHeightShiftSpecified {
            get {
                return this.cOGOShiftRotateScaleHeightShiftFieldSpecified;
            }
            set {
                this.cOGOShiftRotateScaleHeightShiftFieldSpecified = value;
            }
        }
    }
}
