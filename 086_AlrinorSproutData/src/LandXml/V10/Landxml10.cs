using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.V10
{
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class Pipe
    {
        private object itemField;
        private PipeFlow pipeFlowField;
        private Feature[] featureField;
        private string nameField;
        private string refEndField;
        private string refStartField;
        private string descField;
        private double lengthField;
        private bool lengthFieldSpecified;
        private string oIDField;
        private double slopeField;
        private bool slopeFieldSpecified;
        private stateType stateField;
        private bool stateFieldSpecified;

        [XmlElement("CircPipe", typeof(CircPipe))]
        [XmlElement("RectPipe", typeof(RectPipe))]
        [XmlElement("Channel", typeof(Channel))]
        [XmlElement("ElliPipe", typeof(ElliPipe))]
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

        [XmlElement]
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
        [XmlElement("Feature")]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlIgnore]
        public bool slopeSpecified
        {
            get
            {
                return this.slopeFieldSpecified;
            }
            set
            {
                this.slopeFieldSpecified = value;
            }
        }
        [XmlAttribute]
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
        [XmlIgnore]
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
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class Channel
    {
        private Feature[] featureField;
        private double heightField;
        private double widthTopField;
        private double widthBottomField;
        private string descField;
        private double hazenWilliamsField;
        private bool hazenWilliamsFieldSpecified;
        private double manningsField;
        private bool manningsFieldSpecified;
        private string materialField;
        private double thicknessField;
        private bool thicknessFieldSpecified;

        [XmlElement("Feature")]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
        public string material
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
        [XmlAttribute]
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
        [XmlIgnore]
        public bool thicknessSpecified
        {
            get
            {
                return this.thicknessFieldSpecified;
            }
            set
            {
                this.thicknessFieldSpecified = value;
            }
        }
    }
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class CircPipe
    {
        private Feature[] featureField;
        private double diameterField;
        private string descField;
        private double hazenWilliamsField;
        private bool hazenWilliamsFieldSpecified;
        private double manningsField;
        private bool manningsFieldSpecified;
        private string materialField;
        private double thicknessField;
        private bool thicknessFieldSpecified;

        [XmlElement("Feature")]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
        public string material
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
        [XmlAttribute]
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
        [XmlIgnore]
        public bool thicknessSpecified
        {
            get
            {
                return this.thicknessFieldSpecified;
            }
            set
            {
                this.thicknessFieldSpecified = value;
            }
        }
    }
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0", AnonymousType = true)]
    [XmlRoot(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class ElliPipe
    {
        private Feature[] featureField;
        private double heightField;
        private double spanField;
        private string descField;
        private double hazenWilliamsField;
        private bool hazenWilliamsFieldSpecified;
        private double manningsField;
        private bool manningsFieldSpecified;
        private string materialField;
        private double thicknessField;
        private bool thicknessFieldSpecified;

        [XmlElement("Feature")]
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
        [XmlAttribute]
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
        [XmlAttribute]
        public double span
        {
            get
            {
                return this.spanField;
            }
            set
            {
                this.spanField = value;
            }
        }
        [XmlAttribute]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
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
        [XmlIgnore]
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
        [XmlAttribute]
        public string material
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
        [XmlAttribute]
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
        [XmlIgnore]
        public bool thicknessSpecified
        {
            get
            {
                return this.thicknessFieldSpecified;
            }
            set
            {
                this.thicknessFieldSpecified = value;
            }
        }
    }
}
