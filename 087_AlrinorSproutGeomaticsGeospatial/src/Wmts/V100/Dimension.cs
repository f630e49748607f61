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
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wmts/1.0")]
    [XmlRoot(Namespace = "http://www.opengis.net/wmts/1.0", IsNullable = false)]
    public class Dimension : DescriptionType
    {
        private CodeType identifierField;

        private DomainMetadataType uOMField;

        private string unitSymbolField;

        private string defaultField;

        private bool currentField;

        private bool currentFieldSpecified;

        private string[] valueField;

        /// <remarks/>
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public CodeType Identifier
        {
            get
            {
                return this.identifierField;
            }
            set
            {
                this.identifierField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Namespace = "http://www.opengis.net/ows/1.1")]
        public DomainMetadataType UOM
        {
            get
            {
                return this.uOMField;
            }
            set
            {
                this.uOMField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string UnitSymbol
        {
            get
            {
                return this.unitSymbolField;
            }
            set
            {
                this.unitSymbolField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string Default
        {
            get
            {
                return this.defaultField;
            }
            set
            {
                this.defaultField = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public bool Current
        {
            get
            {
                return this.currentField;
            }
            set
            {
                this.currentField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool CurrentSpecified
        {
            get
            {
                return this.currentFieldSpecified;
            }
            set
            {
                this.currentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlElement("Value")]
        public string[] Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
