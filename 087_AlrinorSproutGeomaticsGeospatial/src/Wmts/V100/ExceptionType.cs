namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V100
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    #pragma warning disable 1591

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/ows/1.1")]
    public class ExceptionType
    {
        private string[] exceptionTextField;

        private string exceptionCodeField;

        private string locatorField;

        /// <remarks/>
        [XmlElement("ExceptionText")]
        public string[] ExceptionText
        {
            get
            {
                return this.exceptionTextField;
            }
            set
            {
                this.exceptionTextField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string exceptionCode
        {
            get
            {
                return this.exceptionCodeField;
            }
            set
            {
                this.exceptionCodeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string locator
        {
            get
            {
                return this.locatorField;
            }
            set
            {
                this.locatorField = value;
            }
        }
    }
}
