namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    public class Pipe
    {

        private object itemField;

        private PipeFlow pipeFlowField;

        private PointType centerField;

        private PipeFeature[] featureField;

        private string nameField;

        private string refEndField;

        private string refStartField;

        private string descField;

        private double lengthField;

        private bool lengthFieldSpecified;

        private string oIDField;

        private double slopeField;

        private stateType stateField;

        private bool stateFieldSpecified;

        public Pipe()
        {
            this.pipeFlowField = new PipeFlow();
            this.centerField = new PointType();
        }

        [System.Xml.Serialization.XmlElementAttribute("CircPipe", typeof(CircPipe), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("EggPipe", typeof(EggPipe), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("ElliPipe", typeof(ElliPipe), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("RectPipe", typeof(RectPipe), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("Channel", typeof(Channel), Order = 0)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public PipeFlow PipeFlow
        {
            get
            {
                return this.pipeFlowField;
            }
            set
            {
                this.pipeFlowField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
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

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 3)]
        public PipeFeature[] Feature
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
        public string refEnd
        {
            get
            {
                return this.refEndField;
            }
            set
            {
                this.refEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refStart
        {
            get
            {
                return this.refStartField;
            }
            set
            {
                this.refStartField = value;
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
        public double length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified
        {
            get
            {
                return this.lengthFieldSpecified;
            }
            set
            {
                this.lengthFieldSpecified = value;
            }
        }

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slope
        {
            get
            {
                return this.slopeField;
            }
            set
            {
                this.slopeField = value;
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
        public bool ItemSpecified => !object.Equals(this.itemField, null);
        public bool PipeFlowSpecified => !object.Equals(this.pipeFlowField, null);
        public bool CenterSpecified => !object.Equals(this.centerField, null);
        public bool FeatureSpecified => !object.Equals(this.featureField, null);
        public bool nameSpecified => !object.Equals(this.nameField, null);
        public bool refEndSpecified => !object.Equals(this.refEndField, null);
        public bool refStartSpecified => !object.Equals(this.refStartField, null);
        public bool descSpecified => !object.Equals(this.descField, null);
        public bool oIDSpecified => !object.Equals(this.oIDField, null);
        public bool slopeSpecified => !object.Equals((object)this.slopeField, null);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    public class Channel
    {

        private FeatureType[] featureField;

        private double heightField;

        private double widthTopField;

        private double widthBottomField;

        private string descField;

        private double hazenWilliamsField;

        private bool hazenWilliamsFieldSpecified;

        private double manningsField;

        private bool manningsFieldSpecified;

        private InframodelChannelMaterialType materialField;

        private double thicknessField;

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 0)]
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
        public double height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double widthTop
        {
            get
            {
                return this.widthTopField;
            }
            set
            {
                this.widthTopField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double widthBottom
        {
            get
            {
                return this.widthBottomField;
            }
            set
            {
                this.widthBottomField = value;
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
        public double hazenWilliams
        {
            get
            {
                return this.hazenWilliamsField;
            }
            set
            {
                this.hazenWilliamsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hazenWilliamsSpecified
        {
            get
            {
                return this.hazenWilliamsFieldSpecified;
            }
            set
            {
                this.hazenWilliamsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double mannings
        {
            get
            {
                return this.manningsField;
            }
            set
            {
                this.manningsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manningsSpecified
        {
            get
            {
                return this.manningsFieldSpecified;
            }
            set
            {
                this.manningsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InframodelChannelMaterialType material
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
        public bool FeatureSpecified => !object.Equals(this.featureField, null);
        public bool heightSpecified => !object.Equals((object)this.heightField, null);
        public bool widthTopSpecified => !object.Equals((object)this.widthTopField, null);
        public bool widthBottomSpecified => !object.Equals((object)this.widthBottomField, null);
        public bool descSpecified => !object.Equals(this.descField, null);
        public bool materialSpecified => !object.Equals((object)this.materialField, null);
        public bool thicknessSpecified => !object.Equals((object)this.thicknessField, null);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    public class CircPipe
    {

        private FeatureType[] featureField;

        private double diameterField;

        private string descField;

        private double hazenWilliamsField;

        private bool hazenWilliamsFieldSpecified;

        private double manningsField;

        private bool manningsFieldSpecified;

        private InframodelCircPipeMaterialType materialField;

        private double thicknessField;

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 0)]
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
        public double hazenWilliams
        {
            get
            {
                return this.hazenWilliamsField;
            }
            set
            {
                this.hazenWilliamsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hazenWilliamsSpecified
        {
            get
            {
                return this.hazenWilliamsFieldSpecified;
            }
            set
            {
                this.hazenWilliamsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double mannings
        {
            get
            {
                return this.manningsField;
            }
            set
            {
                this.manningsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manningsSpecified
        {
            get
            {
                return this.manningsFieldSpecified;
            }
            set
            {
                this.manningsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public InframodelCircPipeMaterialType material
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
        public bool FeatureSpecified => !object.Equals(this.featureField, null);
        public bool diameterSpecified => !object.Equals((object)this.diameterField, null);
        public bool descSpecified => !object.Equals(this.descField, null);
        public bool materialSpecified => !object.Equals((object)this.materialField, null);
        public bool thicknessSpecified => !object.Equals((object)this.thicknessField, null);
    }
}
