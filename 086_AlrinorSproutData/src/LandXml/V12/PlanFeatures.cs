using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.V12
{
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class PlanFeatures
    {

        private PlanFeature[] planFeatureField;

        private Feature[] featureField;

        private string descField;

        private string nameField;

        private stateType stateField;

        private bool stateFieldSpecified;

        [XmlElementAttribute("PlanFeature")]
        public PlanFeature[] PlanFeature
        {
            get
            {
                return this.planFeatureField;
            }
            set
            {
                this.planFeatureField = value;
            }
        }

        [XmlElementAttribute("Feature")]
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlIgnoreAttribute()]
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
    }
}
