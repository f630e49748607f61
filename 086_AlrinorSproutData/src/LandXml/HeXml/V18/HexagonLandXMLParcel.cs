using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLParcel {
        
        private HexagonLandXMLParcelAreaCode areaCodeField;
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] onboardImagesField;
        private HexagonLandXMLParcelCoordGeom coordGeomField;

        private string nameField;
        
        private string areaBorderColorField;
        
        private bool areaBorderColorFieldSpecified;
        
        private string areaBorderStyleField;
        
        private bool areaBorderStyleFieldSpecified;

        private string areaBorderWidthField;

        private bool areaBorderWidthFieldSpecified;
        
        private string areaShadingStyleField;
        
        private bool areaShadingStyleFieldSpecified;
        
        private string areaShadingColorField;
        
        private bool areaShadingColorFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLParcelAreaCode AreaCode {
            get {
                return this.areaCodeField;
            }
            set {
                this.areaCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DocFileRef", typeof(Alrinor.Sprout.Data.LandXml.V12.DocFileRef), Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] OnboardImages {
            get {
                return this.onboardImagesField;
            }
            set {
                this.onboardImagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLParcelCoordGeom CoordGeom {
            get {
                return this.coordGeomField;
            }
            set {
                this.coordGeomField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderColorSpecified {
            get {
                return this.areaBorderColorFieldSpecified;
            }
            set {
                this.areaBorderColorFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderStyleSpecified {
            get {
                return this.areaBorderStyleFieldSpecified;
            }
            set {
                this.areaBorderStyleFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaBorderWidthSpecified {
            get {
                return this.areaBorderWidthFieldSpecified;
            }
            set {
                this.areaBorderWidthFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingStyleSpecified {
            get {
                return this.areaShadingStyleFieldSpecified;
            }
            set {
                this.areaShadingStyleFieldSpecified = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingColorSpecified {
            get {
                return this.areaShadingColorFieldSpecified;
            }
            set {
                this.areaShadingColorFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaFillColor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaBorderPattern { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingPatternSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("code", Order=3)]
        public HexagonLandXMLParcelAreaCode code { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool areaShadingAlphaSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string areaShadingAlpha { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Attachments", Order=4)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] Attachments { get; set; }
    }
}
