using System;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    [XmlRootAttribute("CreateStoredQuery", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
    public class CreateStoredQueryType : BaseRequestType
    {

        [XmlElementAttribute("StoredQueryDefinition", Order = 0)]
        public StoredQueryDescriptionType[] StoredQueryDefinition
        {
            get
            {
                return this.storedQueryDefinitionField;
            }
            set
            {
                this.storedQueryDefinitionField = value;
            }
        }

        public bool StoredQueryDefinitionSpecified
        {
            get
            {
                return !object.Equals(this.storedQueryDefinitionField, null);
            }
        }
        private StoredQueryDescriptionType[] storedQueryDefinitionField;
    }
}
