namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// lineworkAreaCommon
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class lineworkAreaCommon {
        
        private string lineStyleField;
        
        private string lineColorField;
        
        private string lineWidthField;
        
        private string areaBorderStyleField;
        
        private string areaBorderColorField;
        
        private string areaBorderWidthField;
        
        private string areaShadingStyleField;
        
        private string areaShadingColorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineStyle {
            get {
                return this.lineStyleField;
            }
            set {
                this.lineStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineColor {
            get {
                return this.lineColorField;
            }
            set {
                this.lineColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineWidth {
            get {
                return this.lineWidthField;
            }
            set {
                this.lineWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderStyle {
            get {
                return this.areaBorderStyleField;
            }
            set {
                this.areaBorderStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderColor {
            get {
                return this.areaBorderColorField;
            }
            set {
                this.areaBorderColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderWidth {
            get {
                return this.areaBorderWidthField;
            }
            set {
                this.areaBorderWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingStyle {
            get {
                return this.areaShadingStyleField;
            }
            set {
                this.areaShadingStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingColor {
            get {
                return this.areaShadingColorField;
            }
            set {
                this.areaShadingColorField = value;
            }
        }

        private string lineHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineHeight {
            get {
                return this.lineHeightField;
            }
            set {
                this.lineHeightField = value;
            }
        }

        private string lineTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineType {
            get {
                return this.lineTypeField;
            }
            set {
                this.lineTypeField = value;
            }
        }

        private string lineClosedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lineClosed {
            get {
                return this.lineClosedField;
            }
            set {
                this.lineClosedField = value;
            }
        }

        private string areaShadingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShading {
            get {
                return this.areaShadingField;
            }
            set {
                this.areaShadingField = value;
            }
        }
    }
}
