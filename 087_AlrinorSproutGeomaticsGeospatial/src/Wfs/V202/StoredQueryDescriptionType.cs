using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    public class StoredQueryDescriptionType
    {
        [XmlElementAttribute("Title", Order = 0)]
        public Title[] Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        public bool TitleSpecified
        {
            get
            {
                return !object.Equals(this.titleField, null);
            }
        }

        [XmlElementAttribute("Abstract", Order = 1)]
        public Abstract[] Abstract
        {
            get
            {
                return this.abstractField;
            }
            set
            {
                this.abstractField = value;
            }
        }

        public bool AbstractSpecified
        {
            get
            {
                return !object.Equals(this.abstractField, null);
            }
        }

        [XmlElementAttribute("Metadata", Namespace = "http://www.opengis.net/ows/1.1", Order = 2)]
        public MetadataType[] Metadata
        {
            get
            {
                return this.metadataField;
            }
            set
            {
                this.metadataField = value;
            }
        }

        public bool MetadataSpecified
        {
            get
            {
                return !object.Equals(this.metadataField, null);
            }
        }

        [XmlElementAttribute("Parameter", Order = 3)]
        public ParameterExpressionType[] Parameter
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }

        public bool ParameterSpecified
        {
            get
            {
                return !object.Equals(this.parameterField, null);
            }
        }

        [XmlElementAttribute("QueryExpressionText", Order = 4)]
        public QueryExpressionTextType[] QueryExpressionText
        {
            get
            {
                return this.queryExpressionTextField;
            }
            set
            {
                this.queryExpressionTextField = value;
            }
        }

        public bool QueryExpressionTextSpecified
        {
            get
            {
                return !object.Equals(this.queryExpressionTextField, null);
            }
        }

        [XmlAttributeAttribute(DataType = "anyURI")]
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

        public bool idSpecified
        {
            get
            {
                return !object.Equals(this.idField, null);
            }
        }
        private Title[] titleField;
        private Abstract[] abstractField;
        private MetadataType[] metadataField;
        private ParameterExpressionType[] parameterField;
        private QueryExpressionTextType[] queryExpressionTextField;
        private string idField;
    }
}
