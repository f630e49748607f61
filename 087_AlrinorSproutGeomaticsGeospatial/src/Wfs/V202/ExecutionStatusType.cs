using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202 {
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    [XmlRootAttribute("DropStoredQueryResponse", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
    [XmlIncludeAttribute(typeof(CreateStoredQueryResponseType))]
    public class ExecutionStatusType {
        [XmlAttributeAttribute()]
        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public bool statusSpecified
        {
            get
            {
                return !object.Equals(this.statusField, null);
            }
        }
        private string statusField;
    }
}
