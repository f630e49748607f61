#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute("COGOCommon", Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class COGOCommon : ApplicationType {
        
        private string cOGOTaskField;
        
        private string cOGOSubTaskField;
        
        private string cOGOMethodField;
        
        private string cOGOCoordSourceField;
        
        private string cOGOComputedPointIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTask {
            get {
                return this.cOGOTaskField;
            }
            set {
                this.cOGOTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOSubTask {
            get {
                return this.cOGOSubTaskField;
            }
            set {
                this.cOGOSubTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOMethod {
            get {
                return this.cOGOMethodField;
            }
            set {
                this.cOGOMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOCoordSource {
            get {
                return this.cOGOCoordSourceField;
            }
            set {
                this.cOGOCoordSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOComputedPointID {
            get {
                return this.cOGOComputedPointIDField;
            }
            set {
                this.cOGOComputedPointIDField = value;
            }
        }
    }
}

#pragma warning restore 1591
