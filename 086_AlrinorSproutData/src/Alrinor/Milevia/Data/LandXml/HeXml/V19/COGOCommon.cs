using System.Xml.Serialization;
namespace Alrinor.Milevia.Data.LandXml.HeXml.V19 {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public class COGOCommon : ApplicationType {
        
        private string cOGOTaskField;
        
        private string cOGOSubTaskField;
        
        private string cOGOMethodField;
        
        private string cOGOCoordSourceField;
        
        private string cOGOComputedPointIDField;
        
        private DistanceKindType cOGODistanceKindField;
        
        private bool cOGODistanceKindFieldSpecified;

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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceKindType COGODistanceKind {
            get {
                return this.cOGODistanceKindField;
            }
            set {
                this.cOGODistanceKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGODistanceKindSpecified {
            get {
                return this.cOGODistanceKindFieldSpecified;
            }
            set {
                this.cOGODistanceKindFieldSpecified = value;
            }
        }
    }
}
