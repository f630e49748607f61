using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class OffsetCurveType : AbstractCurveSegmentType
    {

        private CurvePropertyType offsetBaseField;

        private LengthType distanceField;

        private VectorType refDirectionField;

        [XmlElement(Order = 0)]
        public CurvePropertyType offsetBase
        {
            get
            {
                return this.offsetBaseField;
            }
            set
            {
                this.offsetBaseField = value;
            }
        }

        [XmlElement(Order = 1)]
        public LengthType distance
        {
            get
            {
                return this.distanceField;
            }
            set
            {
                this.distanceField = value;
            }
        }

        [XmlElement(Order = 2)]
        public VectorType refDirection
        {
            get
            {
                return this.refDirectionField;
            }
            set
            {
                this.refDirectionField = value;
            }
        }
    }
}
