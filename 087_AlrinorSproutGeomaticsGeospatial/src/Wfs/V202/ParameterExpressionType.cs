using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    public class ParameterExpressionType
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

        [XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public bool nameSpecified
        {
            get
            {
                return !object.Equals(this.nameField, null);
            }
        }

        [XmlAttributeAttribute()]
        public System.Xml.XmlQualifiedName type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public bool typeSpecified
        {
            get
            {
                return !object.Equals(this.typeField, null);
            }
        }
        private Title[] titleField;
        private Abstract[] abstractField;
        private MetadataType[] metadataField;
        private string nameField;
        private System.Xml.XmlQualifiedName typeField;
    }
}
