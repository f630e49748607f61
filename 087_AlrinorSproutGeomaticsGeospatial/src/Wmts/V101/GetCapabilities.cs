using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = false)]
    public class GetCapabilities : GetCapabilitiesType
    {
        private string serviceField;

        public GetCapabilities()
        {
            this.serviceField = "WMTS";
        }

        [XmlAttribute]
        public string service
        {
            get
            {
                return this.serviceField;
            }
            set
            {
                this.serviceField = value;
            }
        }
    }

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

        [XmlArray(Order = 0)]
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

        [XmlArray(Order = 1)]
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

        [XmlArray(Order = 2)]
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
