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
    [XmlRootAttribute("TemporalDatum", Namespace = "http://www.opengis.net/gml/3.2", IsNullable = false)]
    public class TemporalDatumType : TemporalDatumBaseType
    {

        private System.DateTime originField;

        /// <remarks/>
        [XmlElementAttribute(Order = 0)]
        public System.DateTime origin
        {
            get
            {
                return this.originField;
            }
            set
            {
                this.originField = value;
            }
        }

        public TemporalDatumType()
        {
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool originSpecified
        {
            get { return !object.Equals(this.originField, null); }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml/3.2")]
    [XmlIncludeAttribute(typeof(TemporalDatumType))]
    public abstract class TemporalDatumBaseType : AbstractDatumType
    {

        protected TemporalDatumBaseType()
        {
        }
    }
}
