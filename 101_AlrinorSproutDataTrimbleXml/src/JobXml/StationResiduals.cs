namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class StationResiduals {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Notes", typeof(Notes))]
        [System.Xml.Serialization.XmlElementAttribute("ResidualsRecord", typeof(ResidualsRecord))]
        public object[] Items
        {
            get;
            set;
        }


        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp
        {
            get;
            set;
        }
        /// <remarks/>
        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.Items, null);
            }
        }

        /// <remarks/>
        public bool TimeStampSpecified
        {
            get
            {
                return !object.Equals(this.TimeStamp, null);
            }
        }
    }
}
