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
    public class ClothoidType : AbstractCurveSegmentType
    {

        private ClothoidTypeRefLocation refLocationField;

        private decimal scaleFactorField;

        private double startParameterField;

        private double endParameterField;

        [XmlElement(Order = 0)]
        public ClothoidTypeRefLocation refLocation
        {
            get
            {
                return this.refLocationField;
            }
            set
            {
                this.refLocationField = value;
            }
        }

        [XmlElement(Order = 1)]
        public decimal scaleFactor
        {
            get
            {
                return this.scaleFactorField;
            }
            set
            {
                this.scaleFactorField = value;
            }
        }

        [XmlElement(Order = 2)]
        public double startParameter
        {
            get
            {
                return this.startParameterField;
            }
            set
            {
                this.startParameterField = value;
            }
        }

        [XmlElement(Order = 3)]
        public double endParameter
        {
            get
            {
                return this.endParameterField;
            }
            set
            {
                this.endParameterField = value;
            }
        }
    }
}
