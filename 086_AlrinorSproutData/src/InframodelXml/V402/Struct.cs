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
    public class Struct
    {
        
        private PointType centerField;
        
        private object itemField;

        private ItemChoiceType1 itemElementNameField;

        private Invert[] invertField;

        private StructFlow structFlowField;

        private StructFeature[] featureField;

        private string nameField;

        private string descField;

        private double elevRimField;

        private bool elevRimFieldSpecified;

        private double elevSumpField;

        private bool elevSumpFieldSpecified;

        private string oIDField;

        private stateType stateField;

        /// <remarks/>
        public Struct()
        {
            this.centerField = new PointType();
            this.structFlowField = new StructFlow();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType Center
        {
            get
            {
                return this.centerField;
            }
            set
            {
                this.centerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CircStruct", typeof(CircStruct), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Connection", typeof(Connection), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("InletStruct", typeof(InletStruct), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("OutletStruct", typeof(OutletStruct), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RectStruct", typeof(RectStruct), Order=1)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ItemChoiceType1 ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Invert", Order=3)]
        public Invert[] Invert
        {
            get
            {
                return this.invertField;
            }
            set
            {
                this.invertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public StructFlow StructFlow
        {
            get
            {
                return this.structFlowField;
            }
            set
            {
                this.structFlowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=5)]
        public StructFeature[] Feature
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
        public double elevRim
        {
            get
            {
                return this.elevRimField;
            }
            set
            {
                this.elevRimField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevRimSpecified
        {
            get
            {
                return this.elevRimFieldSpecified;
            }
            set
            {
                this.elevRimFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevSump
        {
            get
            {
                return this.elevSumpField;
            }
            set
            {
                this.elevSumpField = value;
                this.elevSumpFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID
        {
            get
            {
                return this.oIDField;
            }
            set
            {
                this.oIDField = value;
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
        public bool CenterSpecified
        {
            get
            {
                return !(this.centerField == null);
            }
        }
        
        /// <remarks/>
        public bool ItemSpecified
        {
            get
            {
                return !(this.itemField == null);
            }
        }
        
        /// <remarks/>
        public bool ItemElementNameSpecified
        {
            get
            {
                return !(this.itemElementNameField == null);
            }
        }
        
        /// <remarks/>
        public bool InvertSpecified
        {
            get
            {
                return !(this.invertField == null);
            }
        }
        
        /// <remarks/>
        public bool StructFlowSpecified
        {
            get
            {
                return !(this.structFlowField == null);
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
        public bool nameSpecified
        {
            get
            {
                return !(this.nameField == null);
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
        public bool elevSumpSpecified
        {
            get
            {
                return this.elevSumpFieldSpecified;
            }
        }
        
        /// <remarks/>
        public bool oIDSpecified
        {
            get
            {
                return !(this.oIDField == null);
            }
        }
        
        /// <remarks/>
        public bool stateSpecified
        {
            get
            {
                return !(this.stateField == null);
            }
        }
    }
}
