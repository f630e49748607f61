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
    [XmlRootAttribute("timeCS", Namespace = "http://www.opengis.net/gml/3.2", IsNullable = false)]
    public class TimeCSPropertyType
    {

        private TimeCSType timeCSField;

        private string nilReasonField;

        private string remoteSchemaField;

        /// <remarks/>
        [XmlElementAttribute(Order = 0)]
        public TimeCSType TimeCS
        {
            get
            {
                return this.timeCSField;
            }
            set
            {
                this.timeCSField = value;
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

        public TimeCSPropertyType()
        {
            this.timeCSField = new TimeCSType();
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool TimeCSSpecified
        {
            get { return !object.Equals(this.timeCSField, null); }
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
