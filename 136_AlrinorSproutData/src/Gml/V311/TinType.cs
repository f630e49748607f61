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
    [XmlRoot("Tin", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [Serializable]
    public class TinType : TriangulatedSurfaceType
    {

        private LineStringSegmentType[] stopLinesField;

        private LineStringSegmentType[] breakLinesField;

        private LengthType maxLengthField;

        private TinTypeControlPoint controlPointField;

        public TinType()
        {
            this.maxLengthField = new LengthType();
            this.controlPointField = new TinTypeControlPoint();
        }

        [XmlArrayItem("LineStringSegment", typeof(LineStringSegmentType), IsNullable = false)]
        [XmlArray(Order = 0)]
        public LineStringSegmentType[] stopLines
        {
            get
            {
                return this.stopLinesField;
            }
            set
            {
                this.stopLinesField = value;
            }
        }

        [XmlArray(Order = 1)]
        [XmlArrayItem("LineStringSegment", typeof(LineStringSegmentType), IsNullable = false)]
        public LineStringSegmentType[] breakLines
        {
            get
            {
                return this.breakLinesField;
            }
            set
            {
                this.breakLinesField = value;
            }
        }

        [XmlElement(Order = 2)]
        public LengthType maxLength
        {
            get
            {
                return this.maxLengthField;
            }
            set
            {
                this.maxLengthField = value;
            }
        }

        [XmlElement(Order = 3)]
        public TinTypeControlPoint controlPoint
        {
            get
            {
                return this.controlPointField;
            }
            set
            {
                this.controlPointField = value;
            }
        }

        public bool stopLinesSpecified
        {
            get
            {
                return !object.Equals(this.stopLinesField, null);
            }
        }

        public bool breakLinesSpecified
        {
            get
            {
                return !object.Equals(this.breakLinesField, null);
            }
        }

        public bool maxLengthSpecified
        {
            get
            {
                return !object.Equals(this.maxLengthField, null);
            }
        }

        public bool controlPointSpecified
        {
            get
            {
                return !object.Equals(this.controlPointField, null);
            }
        }
    }
}
