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
    public class Identifier
    {
        private string authorityField;

        private string valueField;

        [XmlAttribute]
        public string authority
        {
            get
            {
                return authorityField;
            }
            set
            {
                authorityField = value;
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
