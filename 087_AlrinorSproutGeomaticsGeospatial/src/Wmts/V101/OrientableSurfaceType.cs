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
    public class OrientableSurfaceType : AbstractSurfaceType
    {
        private SurfacePropertyType baseSurfaceField;
        private SignType orientationField = SignType.Item1;

        [XmlElement(Order = 0)]
        public SurfacePropertyType baseSurface
        {
            get
            {
                return baseSurfaceField;
            }
            set
            {
                baseSurfaceField = value;
            }
        }

        [XmlAttribute]
        [DefaultValue(SignType.Item1)]
        public SignType orientation
        {
            get
            {
                return orientationField;
            }
            set
            {
                orientationField = value;
            }
        }
    }
}
