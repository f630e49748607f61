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
    [XmlInclude(typeof(TrianglePatchArrayPropertyType))]
    [XmlInclude(typeof(PolygonPatchArrayPropertyType))]
    public class SurfacePatchArrayPropertyType
    {
        private AbstractSurfacePatchType[] _SurfacePatchField;

        [XmlElement("_SurfacePatch", Order = 0)]
        public AbstractSurfacePatchType[] _SurfacePatch
        {
            get
            {
                return _SurfacePatchField;
            }
            set
            {
                _SurfacePatchField = value;
            }
        }
    }
}
