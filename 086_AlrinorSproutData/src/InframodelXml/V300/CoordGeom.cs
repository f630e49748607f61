#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class CoordGeom {
        
        private object[] itemsField;
        
        private FeatureType[] featureField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private string oIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("IrregularLine", typeof(IrregularLine), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curve", typeof(Curve), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(Line), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Chain", typeof(Chain), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Spiral", typeof(Spiral), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=1)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return this.itemsField != null;
            }
        }

        public bool FeatureSpecified
        {
            get
            {
                return this.featureField != null;
            }
        }

        public bool descSpecified
        {
            get
            {
                return this.descField != null;
            }
        }

        public bool nameSpecified
        {
            get
            {
                return this.nameField != null;
            }
        }

        public bool oIDSpecified
        {
            get
            {
                return this.oIDField != null;
            }
        }
    }
}

#pragma warning restore 1591
