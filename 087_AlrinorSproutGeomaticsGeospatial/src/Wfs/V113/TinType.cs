using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;


namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class TinType : TriangulatedSurfaceType {
        
        private LineStringSegmentType[] stopLinesField;
        
        private LineStringSegmentType[] breakLinesField;
        
        private LengthType maxLengthField;
        
        private TinTypeControlPoint controlPointField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LineStringSegment", typeof(LineStringSegmentType), IsNullable=false)]
        public LineStringSegmentType[] stopLines {
            get {
                return this.stopLinesField;
            }
            set {
                this.stopLinesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LineStringSegment", typeof(LineStringSegmentType), IsNullable=false)]
        public LineStringSegmentType[] breakLines {
            get {
                return this.breakLinesField;
            }
            set {
                this.breakLinesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public LengthType maxLength {
            get {
                return this.maxLengthField;
            }
            set {
                this.maxLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TinTypeControlPoint controlPoint {
            get {
                return this.controlPointField;
            }
            set {
                this.controlPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopLinesSpecified {
            get {
                return !object.Equals(stopLinesField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool breakLinesSpecified {
            get {
                return !object.Equals(breakLinesField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLengthSpecified {
            get {
                return !object.Equals(maxLengthField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlPointSpecified {
            get {
                return !object.Equals(controlPointField, null);
            }
        }
    }
}
