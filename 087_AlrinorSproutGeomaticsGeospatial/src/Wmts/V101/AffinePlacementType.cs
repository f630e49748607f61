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
    public class AffinePlacementType
    {
        private DirectPositionType locationField;

        private VectorType[] refDirectionField;

        private string inDimensionField;

        private string outDimensionField;

        [XmlElement(Order = 0)]
        public DirectPositionType location
        {
            get
            {
                return this.locationField;
            }
            set
            {
                this.locationField = value;
            }
        }

        [XmlElement("refDirection", Order = 1)]
        public VectorType[] refDirection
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

        [XmlElement(DataType = "positiveInteger", Order = 2)]
        public string inDimension
        {
            get
            {
                return this.inDimensionField;
            }
            set
            {
                this.inDimensionField = value;
            }
        }

        [XmlElement(DataType = "positiveInteger", Order = 3)]
        public string outDimension
        {
            get
            {
                return this.outDimensionField;
            }
            set
            {
                this.outDimensionField = value;
            }
        }
    }
}
