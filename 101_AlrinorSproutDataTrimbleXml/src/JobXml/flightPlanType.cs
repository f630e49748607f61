using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class flightPlanType
    {
        
        private flightPlanTypeNode[] nodeField;
        
        private double heightField;
        
        private bool heightFieldSpecified;
        
        private double percentForwardOverlapField;
        
        private bool percentForwardOverlapFieldSpecified;
        
        private double percentLateralOverlapField;
        
        private bool percentLateralOverlapFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Node", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public flightPlanTypeNode[] Node
        {
            get
            {
                return this.nodeField;
            }
            set
            {
                this.nodeField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightSpecified
        {
            get
            {
                return this.heightFieldSpecified;
            }
            set
            {
                this.heightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double percentForwardOverlap
        {
            get
            {
                return this.percentForwardOverlapField;
            }
            set
            {
                this.percentForwardOverlapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentForwardOverlapSpecified
        {
            get
            {
                return this.percentForwardOverlapFieldSpecified;
            }
            set
            {
                this.percentForwardOverlapFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double percentLateralOverlap
        {
            get
            {
                return this.percentLateralOverlapField;
            }
            set
            {
                this.percentLateralOverlapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentLateralOverlapSpecified
        {
            get
            {
                return this.percentLateralOverlapFieldSpecified;
            }
            set
            {
                this.percentLateralOverlapFieldSpecified = value;
            }
        }

        public bool NodeSpecified
        {
            get
            {
                return !object.Equals(this.nodeField, null);
            }
        }
    }

}
