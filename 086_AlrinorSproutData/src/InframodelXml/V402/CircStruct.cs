namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System.Xml.Serialization;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public class CircStruct
    {
        
        private Feature[] featureField;
        
        private double diameterField;
        
        private string descField;

        private string inletCaseField;

        private double lossCoeffField;

        private bool lossCoeffFieldSpecified;

        private InframodelPipeNetworkMaterialType materialField;

        private double thicknessField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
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
        public double diameter
        {
            get
            {
                return this.diameterField;
            }
            set
            {
                this.diameterField = value;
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
        public string inletCase
        {
            get
            {
                return this.inletCaseField;
            }
            set
            {
                this.inletCaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossCoeff
        {
            get
            {
                return this.lossCoeffField;
            }
            set
            {
                this.lossCoeffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lossCoeffSpecified
        {
            get
            {
                return this.lossCoeffFieldSpecified;
            }
            set
            {
                this.lossCoeffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InframodelPipeNetworkMaterialType material
        {
            get
            {
                return this.materialField;
            }
            set
            {
                this.materialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double thickness
        {
            get
            {
                return this.thicknessField;
            }
            set
            {
                this.thicknessField = value;
            }
        }

        /// <remarks/>
        public bool FeatureSpecified
        {
            get
            {
                return !(this.featureField == null);
            }
        }

        /// <remarks/>
        public bool diameterSpecified
        {
            get
            {
                return !(this.diameterField == null);
            }
        }
        
        /// <remarks/>
        public bool descSpecified
        {
            get
            {
                return !(this.descField == null);
            }
        }
        
        /// <remarks/>
        public bool inletCaseSpecified
        {
            get
            {
                return !(this.inletCaseField == null);
            }
        }
        
        /// <remarks/>
        public bool materialSpecified
        {
            get
            {
                return !(this.materialField == null);
            }
        }
        
        /// <remarks/>
        public bool thicknessSpecified
        {
            get
            {
                return !(this.thicknessField == null);
            }
        }
    }
}
