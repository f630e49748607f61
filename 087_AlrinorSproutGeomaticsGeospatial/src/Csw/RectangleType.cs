using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [Serializable]
    public class RectangleType : AbstractSurfacePatchType
    {
        private AbstractRingPropertyType exteriorField;

        private SurfaceInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        public RectangleType()
        {
            this.interpolationField = SurfaceInterpolationType.planar;
        }

        public AbstractRingPropertyType exterior
        {
            get
            {
                return this.exteriorField;
            }
            set
            {
                this.exteriorField = value;
            }
        }

        [XmlAttribute]
        public SurfaceInterpolationType interpolation
        {
            get
            {
                return this.interpolationField;
            }
            set
            {
                this.interpolationField = value;
            }
        }

        [XmlIgnore]
        public bool interpolationSpecified
        {
            get
            {
                return this.interpolationFieldSpecified;
            }
            set
            {
                this.interpolationFieldSpecified = value;
            }
        }
    }
}
