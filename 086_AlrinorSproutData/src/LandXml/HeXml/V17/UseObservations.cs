namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute("UseObservations", Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class UseObservations {
        
        private bool bUseHzField;
        
        private bool bUseHzFieldSpecified;
        
        private bool bUseHzDistField;
        
        private bool bUseHzDistFieldSpecified;
        
        private bool bUseVzField;
        
        private bool bUseVzFieldSpecified;
        
        private bool bUseVzDistField;
        
        private bool bUseVzDistFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHz {
            get {
                return this.bUseHzField;
            }
            set {
                this.bUseHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzSpecified {
            get {
                return this.bUseHzFieldSpecified;
            }
            set {
                this.bUseHzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHzDist {
            get {
                return this.bUseHzDistField;
            }
            set {
                this.bUseHzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzDistSpecified {
            get {
                return this.bUseHzDistFieldSpecified;
            }
            set {
                this.bUseHzDistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVz {
            get {
                return this.bUseVzField;
            }
            set {
                this.bUseVzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzSpecified {
            get {
                return this.bUseVzFieldSpecified;
            }
            set {
                this.bUseVzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVzDist {
            get {
                return this.bUseVzDistField;
            }
            set {
                this.bUseVzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzDistSpecified {
            get {
                return this.bUseVzDistFieldSpecified;
            }
            set {
                this.bUseVzDistFieldSpecified = value;
            }
        }
    }
}
