using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    [XmlRoot(Namespace = "http://www.opengis.net/wms", IsNullable = false)]
    public class Dimension
    {
        private string nameField;

        private string unitsField;

        private string unitSymbolField;

        private string defaultField;

        private bool multipleValuesField;

        private bool multipleValuesFieldSpecified;

        private bool nearestValueField;

        private bool nearestValueFieldSpecified;

        private bool currentField;

        private bool currentFieldSpecified;

        private string valueField;

        [XmlAttribute]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }

        [XmlAttribute]
        public string units
        {
            get
            {
                return unitsField;
            }
            set
            {
                unitsField = value;
            }
        }

        [XmlAttribute]
        public string unitSymbol
        {
            get
            {
                return unitSymbolField;
            }
            set
            {
                unitSymbolField = value;
            }
        }

        [XmlAttribute]
        public string @default
        {
            get
            {
                return defaultField;
            }
            set
            {
                defaultField = value;
            }
        }

        [XmlAttribute]
        public bool multipleValues
        {
            get
            {
                return multipleValuesField;
            }
            set
            {
                multipleValuesField = value;
            }
        }

        [XmlIgnore]
        public bool multipleValuesSpecified
        {
            get
            {
                return multipleValuesFieldSpecified;
            }
            set
            {
                multipleValuesFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public bool nearestValue
        {
            get
            {
                return nearestValueField;
            }
            set
            {
                nearestValueField = value;
            }
        }

        [XmlIgnore]
        public bool nearestValueSpecified
        {
            get
            {
                return nearestValueFieldSpecified;
            }
            set
            {
                nearestValueFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public bool current
        {
            get
            {
                return currentField;
            }
            set
            {
                currentField = value;
            }
        }

        [XmlIgnore]
        public bool currentSpecified
        {
            get
            {
                return currentFieldSpecified;
            }
            set
            {
                currentFieldSpecified = value;
            }
        }

        [XmlText]
        public string Value
        {
            get
            {
                return valueField;
            }
            set
            {
                valueField = value;
            }
        }
    }
}
