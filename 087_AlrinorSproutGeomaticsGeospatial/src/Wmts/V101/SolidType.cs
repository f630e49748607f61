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
    public class SolidType : AbstractSolidType
    {
        private SurfacePropertyType exteriorField;
        private SurfacePropertyType[] interiorField;

        [XmlElement(Order = 0)]
        public SurfacePropertyType exterior
        {
            get
            {
                return exteriorField;
            }
            set
            {
                exteriorField = value;
            }
        }

        [XmlElement("interior", Order = 1)]
        public SurfacePropertyType[] interior
        {
            get
            {
                return interiorField;
            }
            set
            {
                interiorField = value;
            }
        }
    }
}
