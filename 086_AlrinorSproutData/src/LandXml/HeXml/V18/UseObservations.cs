namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UseObservations {
        
        private bool bUseHzField;
        
        private bool bUseHzFieldSpecified;
        
        private bool bUseHzDistField;
        
        private bool bUseHzDistFieldSpecified;
        
        private bool bUseVzField;
        
        private bool bUseVzFieldSpecified;
        
        private bool bUseVzDistField;
        
        private bool bUseVzDistFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHz {
            get {
                return this.bUseHzField;
            }
            set {
                this.bUseHzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzSpecified {
            get {
                return this.bUseHzFieldSpecified;
            }
            set {
                this.bUseHzFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHzDist {
            get {
                return this.bUseHzDistField;
            }
            set {
                this.bUseHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzDistSpecified {
            get {
                return this.bUseHzDistFieldSpecified;
            }
            set {
                this.bUseHzDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVz {
            get {
                return this.bUseVzField;
            }
            set {
                this.bUseVzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzSpecified {
            get {
                return this.bUseVzFieldSpecified;
            }
            set {
                this.bUseVzFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVzDist {
            get {
                return this.bUseVzDistField;
            }
            set {
                this.bUseVzDistField = value;
            }
        }
        
        /// <remarks/>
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
