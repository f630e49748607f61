namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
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
