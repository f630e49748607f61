namespace Alrinor.Sprout.Data.LandXml.V12
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TestObservation : RawObservationType
    {
        
        private double setup1RodAField;
        
        private bool setup1RodAFieldSpecified;
        
        private double setup1RodBField;
        
        private bool setup1RodBFieldSpecified;
        
        private double setup2RodAField;
        
        private bool setup2RodAFieldSpecified;
        
        private double setup2RodBField;
        
        private bool setup2RodBFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup1RodA
        {
            get
            {
                return this.setup1RodAField;
            }
            set
            {
                this.setup1RodAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup1RodASpecified
        {
            get
            {
                return this.setup1RodAFieldSpecified;
            }
            set
            {
                this.setup1RodAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup1RodB
        {
            get
            {
                return this.setup1RodBField;
            }
            set
            {
                this.setup1RodBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup1RodBSpecified
        {
            get
            {
                return this.setup1RodBFieldSpecified;
            }
            set
            {
                this.setup1RodBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup2RodA
        {
            get
            {
                return this.setup2RodAField;
            }
            set
            {
                this.setup2RodAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup2RodASpecified
        {
            get
            {
                return this.setup2RodAFieldSpecified;
            }
            set
            {
                this.setup2RodAFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double setup2RodB
        {
            get
            {
                return this.setup2RodBField;
            }
            set
            {
                this.setup2RodBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setup2RodBSpecified
        {
            get
            {
                return this.setup2RodBFieldSpecified;
            }
            set
            {
                this.setup2RodBFieldSpecified = value;
            }
        }
    }
}
