using System;
using System.Xml;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    [XmlRootAttribute("DescribeStoredQueriesResponse", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
    public class DescribeStoredQueriesResponseType
    {

        [XmlElementAttribute("StoredQueryDescription", Order = 0)]
        public StoredQueryDescriptionType[] StoredQueryDescription
        {
            get
            {
                return this.storedQueryDescriptionField;
            }
            set
            {
                this.storedQueryDescriptionField = value;
            }
        }

        public bool StoredQueryDescriptionSpecified
        {
            get
            {
                return !object.Equals(this.storedQueryDescriptionField, null);
            }
        }
        private StoredQueryDescriptionType[] storedQueryDescriptionField;
    }
}
