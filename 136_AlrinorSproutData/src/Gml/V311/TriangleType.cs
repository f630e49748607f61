using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlRoot("Triangle", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [Serializable]
    public class TriangleType : AbstractSurfacePatchType
    {

        private AbstractRingPropertyType exteriorField;

        private SurfaceInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        [XmlElement(Order = 0)]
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

        public bool exteriorSpecified
        {
            get
            {
                return !object.Equals(this.exteriorField, null);
            }
        }
    }
}
