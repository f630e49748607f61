using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class SolidPropertyType
    {
        private AbstractSolidType _SolidField;
        private string remoteSchemaField;

        [XmlElement(Order = 0)]
        public AbstractSolidType _Solid
        {
            get
            {
                return _SolidField;
            }
            set
            {
                _SolidField = value;
            }
        }

        [XmlAttribute(DataType = "anyURI", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string remoteSchema
        {
            get
            {
                return remoteSchemaField;
            }
            set
            {
                remoteSchemaField = value;
            }
        }
    }
}
