namespace Alrinor.Sprout.Data.LandXml.V11
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TargetSetup
    {
        private object[] itemsField;
        
        private string idField;
        
        private double targetHeightField;
        
        private bool targetHeightFieldSpecified;
        
        private double edmTargetVertOffsetField;
        
        private bool edmTargetVertOffsetFieldSpecified;
        
        private double prismConstantField;
        
        private bool prismConstantFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight
        {
            get
            {
                return this.targetHeightField;
            }
            set
            {
                this.targetHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified
        {
            get
            {
                return this.targetHeightFieldSpecified;
            }
            set
            {
                this.targetHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double edmTargetVertOffset
        {
            get
            {
                return this.edmTargetVertOffsetField;
            }
            set
            {
                this.edmTargetVertOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTargetVertOffsetSpecified
        {
            get
            {
                return this.edmTargetVertOffsetFieldSpecified;
            }
            set
            {
                this.edmTargetVertOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant
        {
            get
            {
                return this.prismConstantField;
            }
            set
            {
                this.prismConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified
        {
            get
            {
                return this.prismConstantFieldSpecified;
            }
            set
            {
                this.prismConstantFieldSpecified = value;
            }
        }
    }
}
