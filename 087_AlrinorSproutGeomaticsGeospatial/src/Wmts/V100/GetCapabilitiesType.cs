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
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class GetCapabilitiesType
    {
        private string[] acceptVersionsField;

        private string[] sectionsField;

        private string[] acceptFormatsField;

        private string updateSequenceField;

        /// <remarks/>
        [XmlArray]
        [XmlArrayItem("Version", IsNullable = false)]
        public string[] AcceptVersions
        {
            get
            {
                return this.acceptVersionsField;
            }
            set
            {
                this.acceptVersionsField = value;
            }
        }

        /// <remarks/>
        [XmlArray]
        [XmlArrayItem("Section", IsNullable = false)]
        public string[] Sections
        {
            get
            {
                return this.sectionsField;
            }
            set
            {
                this.sectionsField = value;
            }
        }

        /// <remarks/>
        [XmlArray]
        [XmlArrayItem("OutputFormat", IsNullable = false)]
        public string[] AcceptFormats
        {
            get
            {
                return this.acceptFormatsField;
            }
            set
            {
                this.acceptFormatsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string updateSequence
        {
            get
            {
                return this.updateSequenceField;
            }
            set
            {
                this.updateSequenceField = value;
            }
        }
    }
}
