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
    [XmlRootAttribute("TemporalCRS", Namespace = "http://www.opengis.net/gml/3.2", IsNullable = false)]
    public class TemporalCRSType : AbstractCRSType
    {

        private object itemField;

        private TemporalDatumPropertyType temporalDatumField;

        /// <remarks/>
        [XmlElementAttribute("timeCS", typeof(TimeCSPropertyType), Order = 0)]
        [XmlElementAttribute("usesTemporalCS", typeof(TemporalCSPropertyType), Order = 0)]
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
        [XmlElementAttribute(Order = 1)]
        public TemporalDatumPropertyType temporalDatum
        {
            get
            {
                return this.temporalDatumField;
            }
            set
            {
                this.temporalDatumField = value;
            }
        }

        public TemporalCRSType()
        {
            this.temporalDatumField = new TemporalDatumPropertyType();
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ItemSpecified
        {
            get
            {
                return !object.Equals(this.itemField, null);
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool temporalDatumSpecified
        {
            get { return !object.Equals(this.temporalDatumField, null); }
        }
    }
}
