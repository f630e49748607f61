using System.Xml.Serialization;
using System;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class Cant
    {

        private object[] itemsField;

        private Feature[] featureField;

        private string nameField;

        private string descField;

        private stateType stateField;

        private bool stateFieldSpecified;

        private double equilibriumConstantField;

        private bool equilibriumConstantFieldSpecified;

        private double appliedCantConstantField;

        private bool appliedCantConstantFieldSpecified;

        private double gaugeField;
        
        private string rotationPointField;
                
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SpeedStation", typeof(SpeedStation), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("CantStation", typeof(CantStation), Order = 0)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 1)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified
        {
            get
            {
                return this.stateFieldSpecified;
            }
            set
            {
                this.stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double equilibriumConstant
        {
            get
            {
                return this.equilibriumConstantField;
            }
            set
            {
                this.equilibriumConstantField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equilibriumConstantSpecified
        {
            get
            {
                return this.equilibriumConstantFieldSpecified;
            }
            set
            {
                this.equilibriumConstantFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double appliedCantConstant
        {
            get
            {
                return this.appliedCantConstantField;
            }
            set
            {
                this.appliedCantConstantField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool appliedCantConstantSpecified
        {
            get
            {
                return this.appliedCantConstantFieldSpecified;
            }
            set
            {
                this.appliedCantConstantFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double gauge
        {
            get
            {
                return this.gaugeField;
            }
            set
            {
                this.gaugeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rotationPoint
        {
            get
            {
                return this.rotationPointField;
            }
            set
            {
                this.rotationPointField = value;
            }
        }
                
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified
        {
            get
            {
                return this.itemsField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified
        {
            get
            {
                return this.featureField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nameSpecified
        {
            get
            {
                return this.nameField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descSpecified
        {
            get
            {
                return this.descField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gaugeSpecified
        {
            get
            {
                return this.gaugeField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rotationPointSpecified
        {
            get
            {
                return this.rotationPointField != null;
            }
        }
    }
}
