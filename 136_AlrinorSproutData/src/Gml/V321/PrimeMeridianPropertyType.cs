using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
    /// <remarks/>
    [SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml/3.2")]
    [XmlRootAttribute("primeMeridian", Namespace = "http://www.opengis.net/gml/3.2", IsNullable = false)]
    public class PrimeMeridianPropertyType
    {

        private PrimeMeridianType primeMeridianField;

        private string nilReasonField;

        private string remoteSchemaField;

        /// <remarks/>
        [XmlElementAttribute(Order = 0)]
        public PrimeMeridianType PrimeMeridian
        {
            get
            {
                return this.primeMeridianField;
            }
            set
            {
                this.primeMeridianField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string nilReason
        {
            get
            {
                return this.nilReasonField;
            }
            set
            {
                this.nilReasonField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get
            {
                return this.remoteSchemaField;
            }
            set
            {
                this.remoteSchemaField = value;
            }
        }

        public PrimeMeridianPropertyType()
        {
            this.primeMeridianField = new PrimeMeridianType();
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool PrimeMeridianSpecified
        {
            get { return !object.Equals(this.primeMeridianField, null); }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool nilReasonSpecified
        {
            get
            {
                return !object.Equals(this.nilReasonField, (string)null);
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool remoteSchemaSpecified
        {
            get { return !object.Equals(this.remoteSchemaField, null); }
        }
    }
}
