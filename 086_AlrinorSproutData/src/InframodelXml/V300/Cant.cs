using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class Cant
    {

        private object[] itemsField;

        private FeatureType[] featureField;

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

        [System.Xml.Serialization.XmlElementAttribute("CantStation", typeof(CantStation), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("SpeedStation", typeof(SpeedStation), Order = 0)]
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

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 1)]
        public FeatureType[] Feature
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

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool FeatureSpecified
        {
            get
            {
                return !object.Equals(this.featureField, null);
            }
        }

        public bool nameSpecified
        {
            get
            {
                return !object.Equals(this.nameField, null);
            }
        }

        public bool descSpecified
        {
            get
            {
                return !object.Equals(this.descField, null);
            }
        }

        public bool gaugeSpecified
        {
            get
            {
                return !object.Equals(this.gaugeField, null);
            }
        }

        public bool rotationPointSpecified
        {
            get
            {
                return !object.Equals(this.rotationPointField, null);
            }
        }
    }
}
