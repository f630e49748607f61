namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = true)]
    public class URLTemplateType
    {
        private string formatField;

        private URLTemplateTypeResourceType resourceTypeField;

        private string templateField;

        /// <remarks/>
        [XmlAttribute]
        public string format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public URLTemplateTypeResourceType resourceType
        {
            get
            {
                return this.resourceTypeField;
            }
            set
            {
                this.resourceTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string template
        {
            get
            {
                return this.templateField;
            }
            set
            {
                this.templateField = value;
            }
        }
    }
}
