namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    public class TransformationCommonPointPairType {
        
        private UseKind useKindField;
        
        private string systemAPtIdField;
        
        private string systemBPtIdField;
        
        private string uniqueIDAField;
        
        private string uniqueIDBField;
        
        private HeightKindType heightKindAField;
        
        private HeightKindType heightKindBField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind useKind {
            get {
                return this.useKindField;
            }
            set {
                this.useKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string systemAPtId {
            get {
                return this.systemAPtIdField;
            }
            set {
                this.systemAPtIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string systemBPtId {
            get {
                return this.systemBPtIdField;
            }
            set {
                this.systemBPtIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueIDA {
            get {
                return this.uniqueIDAField;
            }
            set {
                this.uniqueIDAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueIDB {
            get {
                return this.uniqueIDBField;
            }
            set {
                this.uniqueIDBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKindA {
            get {
                return this.heightKindAField;
            }
            set {
                this.heightKindAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKindB {
            get {
                return this.heightKindBField;
            }
            set {
                this.heightKindBField = value;
            }
        }
    }
}
