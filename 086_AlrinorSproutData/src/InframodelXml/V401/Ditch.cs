#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Ditch {
        
        private Feature[] itemsField;
        
        private double staStartField;
        
        private double staEndField;

        private double bottomWidthField;

        private ditchBottomShape bottomShapeField;
        
        private bool bottomShapeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double bottomWidth
        {
            get
            {
                return this.bottomWidthField;
            }
            set
            {
                this.bottomWidthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ditchBottomShape bottomShape {
            get {
                return this.bottomShapeField;
            }
            set {
                this.bottomShapeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bottomShapeSpecified {
            get {
                return this.bottomShapeFieldSpecified;
            }
            set {
                this.bottomShapeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !(object.Equals(this.itemsField, null));
            }
        }
        
        /// <remarks/>
        public bool staStartSpecified {
            get {
                return !(object.Equals(this.staStartField, null));
            }
        }
        
        /// <remarks/>
        public bool staEndSpecified {
            get {
                return !(object.Equals(this.staEndField, null));
            }
        }
        
        /// <remarks/>
        public bool bottomWidthSpecified
        {
            get
            {
                return !(object.Equals(this.bottomWidthField, null));
            }
        }
    }
}

#pragma warning restore 1591
