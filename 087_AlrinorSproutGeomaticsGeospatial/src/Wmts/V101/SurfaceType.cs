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
    [XmlInclude(typeof(TriangulatedSurfaceType))]
    [XmlInclude(typeof(TinType))]
    [XmlInclude(typeof(PolyhedralSurfaceType))]
    public class SurfaceType : AbstractSurfaceType
    {
        private SurfacePatchArrayPropertyType patchesField;

        [XmlElement(Order = 0)]
        public SurfacePatchArrayPropertyType patches
        {
            get
            {
                return patchesField;
            }
            set
            {
                patchesField = value;
            }
        }
    }
}
