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
    public class SurfacePropertyType
    {
        private AbstractSurfaceType _SurfaceField;
        private string remoteSchemaField;

        [XmlElement(Order = 0)]
        public AbstractSurfaceType _Surface
        {
            get
            {
                return _SurfaceField;
            }
            set
            {
                _SurfaceField = value;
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
