namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCOGOArea : COGOCommon {
        
        private string cOGOAreaIDField;
        
        private System.Nullable<double> cOGOAreaField;
        
        private System.Nullable<double> cOGOAreaSubArea1SizeField;
        
        private System.Nullable<double> cOGOAreaSubArea2SizeField;
        
        private System.Nullable<double> cOGOAreaDistAlongLineField;
        
        private string cOGOAreaDivisionMethodField;
        
        private string cOGOAreaDirectionMethodField;
        
        private string cOGOAreaOffsetLineMethodField;
        
        private string cOGOAreaNoPtsField;
        
        private string cOGOAreaRotationPtIDField;
        
        private System.Nullable<double> cOGOAreaRotationPtEastField;
        
        private System.Nullable<double> cOGOAreaRotationPtNorthField;
        
        private System.Nullable<double> cOGOAreaRotationPtEllHtField;
        
        private System.Nullable<double> cOGOAreaRotationPtOrthoHtField;
        
        private System.Nullable<double> cOGOAreaRotationPtNegativeEastField;
        
        private System.Nullable<double> cOGOAreaLineLengthField;
        
        private System.Nullable<double> cOGOAreaLineAzimuthField;
        
        private System.Nullable<float> cOGOAreaRatio1Field;
        
        private System.Nullable<float> cOGOAreaRatio2Field;
        
        private string cOGOArea1NumberPointsField;
        
        private string cOGOArea2NumberPointsField;
        
        private System.Nullable<double> cOGOAreaGradeAngularField;
        
        private System.Nullable<double> cOGOAreaGradePercentField;
        
        private string cOGOAreaPointBIDField;
        
        private string cOGOAreaPointAIDField;
        
        private string cOGOAreaThroughPointIDField;
        
        private string cOGOAreaComputedPoint1IDField;
        
        private string cOGOAreaComputedPoint2IDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaID {
            get {
                return this.cOGOAreaIDField;
            }
            set {
                this.cOGOAreaIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArea {
            get {
                if ((this.cOGOAreaField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaField.Value;
            }
            set {
                this.cOGOAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSpecified {
            get {
                return this.cOGOAreaField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaSubArea1Size {
            get {
                if ((this.cOGOAreaSubArea1SizeField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaSubArea1SizeField.Value;
            }
            set {
                this.cOGOAreaSubArea1SizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSubArea1SizeSpecified {
            get {
                return this.cOGOAreaSubArea1SizeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaSubArea1SizeField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaSubArea2Size {
            get {
                if ((this.cOGOAreaSubArea2SizeField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaSubArea2SizeField.Value;
            }
            set {
                this.cOGOAreaSubArea2SizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSubArea2SizeSpecified {
            get {
                return this.cOGOAreaSubArea2SizeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaSubArea2SizeField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaDistAlongLine {
            get {
                if ((this.cOGOAreaDistAlongLineField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaDistAlongLineField.Value;
            }
            set {
                this.cOGOAreaDistAlongLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaDistAlongLineSpecified {
            get {
                return this.cOGOAreaDistAlongLineField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaDistAlongLineField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaDivisionMethod {
            get {
                return this.cOGOAreaDivisionMethodField;
            }
            set {
                this.cOGOAreaDivisionMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaDirectionMethod {
            get {
                return this.cOGOAreaDirectionMethodField;
            }
            set {
                this.cOGOAreaDirectionMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaOffsetLineMethod {
            get {
                return this.cOGOAreaOffsetLineMethodField;
            }
            set {
                this.cOGOAreaOffsetLineMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOAreaNoPts {
            get {
                return this.cOGOAreaNoPtsField;
            }
            set {
                this.cOGOAreaNoPtsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaRotationPtID {
            get {
                return this.cOGOAreaRotationPtIDField;
            }
            set {
                this.cOGOAreaRotationPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtEast {
            get {
                if ((this.cOGOAreaRotationPtEastField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaRotationPtEastField.Value;
            }
            set {
                this.cOGOAreaRotationPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtEastSpecified {
            get {
                return this.cOGOAreaRotationPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRotationPtEastField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtNorth {
            get {
                if ((this.cOGOAreaRotationPtNorthField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaRotationPtNorthField.Value;
            }
            set {
                this.cOGOAreaRotationPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtNorthSpecified {
            get {
                return this.cOGOAreaRotationPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRotationPtNorthField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtEllHt {
            get {
                if ((this.cOGOAreaRotationPtEllHtField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaRotationPtEllHtField.Value;
            }
            set {
                this.cOGOAreaRotationPtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtEllHtSpecified {
            get {
                return this.cOGOAreaRotationPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRotationPtEllHtField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtOrthoHt {
            get {
                if ((this.cOGOAreaRotationPtOrthoHtField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaRotationPtOrthoHtField.Value;
            }
            set {
                this.cOGOAreaRotationPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtOrthoHtSpecified {
            get {
                return this.cOGOAreaRotationPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRotationPtOrthoHtField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtNegativeEast {
            get {
                if ((this.cOGOAreaRotationPtNegativeEastField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaRotationPtNegativeEastField.Value;
            }
            set {
                this.cOGOAreaRotationPtNegativeEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtNegativeEastSpecified {
            get {
                return this.cOGOAreaRotationPtNegativeEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRotationPtNegativeEastField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaLineLength {
            get {
                if ((this.cOGOAreaLineLengthField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaLineLengthField.Value;
            }
            set {
                this.cOGOAreaLineLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaLineLengthSpecified {
            get {
                return this.cOGOAreaLineLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaLineLengthField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaLineAzimuth {
            get {
                if ((this.cOGOAreaLineAzimuthField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaLineAzimuthField.Value;
            }
            set {
                this.cOGOAreaLineAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaLineAzimuthSpecified {
            get {
                return this.cOGOAreaLineAzimuthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaLineAzimuthField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float COGOAreaRatio1 {
            get {
                if ((this.cOGOAreaRatio1Field.HasValue == false)) {
                    return 0F;
                }
                return this.cOGOAreaRatio1Field.Value;
            }
            set {
                this.cOGOAreaRatio1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRatio1Specified {
            get {
                return this.cOGOAreaRatio1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRatio1Field = default(System.Nullable<float>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float COGOAreaRatio2 {
            get {
                if ((this.cOGOAreaRatio2Field.HasValue == false)) {
                    return 0F;
                }
                return this.cOGOAreaRatio2Field.Value;
            }
            set {
                this.cOGOAreaRatio2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRatio2Specified {
            get {
                return this.cOGOAreaRatio2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaRatio2Field = default(System.Nullable<float>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOArea1NumberPoints {
            get {
                return this.cOGOArea1NumberPointsField;
            }
            set {
                this.cOGOArea1NumberPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOArea2NumberPoints {
            get {
                return this.cOGOArea2NumberPointsField;
            }
            set {
                this.cOGOArea2NumberPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaGradeAngular {
            get {
                if ((this.cOGOAreaGradeAngularField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaGradeAngularField.Value;
            }
            set {
                this.cOGOAreaGradeAngularField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaGradeAngularSpecified {
            get {
                return this.cOGOAreaGradeAngularField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaGradeAngularField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaGradePercent {
            get {
                if ((this.cOGOAreaGradePercentField.HasValue == false)) {
                    return 0;
                }
                return this.cOGOAreaGradePercentField.Value;
            }
            set {
                this.cOGOAreaGradePercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaGradePercentSpecified {
            get {
                return this.cOGOAreaGradePercentField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaGradePercentField = default(System.Nullable<double>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaPointBID {
            get {
                return this.cOGOAreaPointBIDField;
            }
            set {
                this.cOGOAreaPointBIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaPointAID {
            get {
                return this.cOGOAreaPointAIDField;
            }
            set {
                this.cOGOAreaPointAIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaThroughPointID {
            get {
                return this.cOGOAreaThroughPointIDField;
            }
            set {
                this.cOGOAreaThroughPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaComputedPoint1ID {
            get {
                return this.cOGOAreaComputedPoint1IDField;
            }
            set {
                this.cOGOAreaComputedPoint1IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaComputedPoint2ID {
            get {
                return this.cOGOAreaComputedPoint2IDField;
            }
            set {
                this.cOGOAreaComputedPoint2IDField = value;
            }
        }
    }
}
