namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System;
    using System.ComponentModel;

    using System.Xml;
    
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class LineStringSegmentType : AbstractCurveSegmentType {
        
        private object[] itemsField;

        private ItemsChoiceType3[] itemsElementNameField;
        
        private CurveInterpolationType interpolationField;
        
        private bool interpolationFieldSpecified;
        
        /// <remarks/>
        public LineStringSegmentType() {
            this.interpolationField = CurveInterpolationType.linear;
        }
        
        /// <remarks/>
        [XmlElement("coordinates", typeof(CoordinatesType), Order=0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order=0)]
        [XmlElement("pos", typeof(DirectPositionType), Order=0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order=0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order=0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ItemsElementName", Order=1)]
        [XmlIgnore()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public CurveInterpolationType interpolation {
            get {
                return this.interpolationField;
            }
            set {
                this.interpolationField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool interpolationSpecified {
            get {
                return this.interpolationFieldSpecified;
            }
            set {
                this.interpolationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class LineStringType : AbstractCurveType {
        
        private object[] itemsField;
        
        private ItemsChoiceType2[] itemsElementNameField;
        
        /// <remarks/>
        [XmlElement("pointRep", typeof(PointPropertyType), Order=0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order=0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order=0)]
        [XmlElement("pos", typeof(DirectPositionType), Order=0)]
        [XmlElement("coord", typeof(CoordType), Order=0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order=0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        [XmlElement("ItemsElementName", Order=1)]
        public ItemsChoiceType2[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class LinearRingType : AbstractRingType {
        
        private object[] itemsField;
        
        private ItemsChoiceType8[] itemsElementNameField;
        
        /// <remarks/>
        [XmlElement("coordinates", typeof(CoordinatesType), Order=0)]
        [XmlElement("coord", typeof(CoordType), Order=0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order=0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order=0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order=0)]
        [XmlElement("pos", typeof(DirectPositionType), Order=0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ItemsElementName", Order=1)]
        [XmlIgnore()]
        public ItemsChoiceType8[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class TriangleType : AbstractSurfacePatchType {
        
        private AbstractRingPropertyType exteriorField;
        
        private SurfaceInterpolationType interpolationField;
        
        private bool interpolationFieldSpecified;
        
        /// <remarks/>
        public TriangleType() {
            this.interpolationField = SurfaceInterpolationType.planar;
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public AbstractRingPropertyType exterior {
            get {
                return this.exteriorField;
            }
            set {
                this.exteriorField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public SurfaceInterpolationType interpolation {
            get {
                return this.interpolationField;
            }
            set {
                this.interpolationField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool interpolationSpecified {
            get {
                return this.interpolationFieldSpecified;
            }
            set {
                this.interpolationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class PolygonPatchType : AbstractSurfacePatchType {
        
        private AbstractRingPropertyType exteriorField;
        
        private AbstractRingPropertyType[] interiorField;
        
        private SurfaceInterpolationType interpolationField;
        
        private bool interpolationFieldSpecified;
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public AbstractRingPropertyType exterior {
            get {
                return this.exteriorField;
            }
            set {
                this.exteriorField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("interior", Order=1)]
        public AbstractRingPropertyType[] interior {
            get {
                return this.interiorField;
            }
            set {
                this.interiorField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public SurfaceInterpolationType interpolation {
            get {
                return this.interpolationField;
            }
            set {
                this.interpolationField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnore()]
        public bool interpolationSpecified {
            get {
                return this.interpolationFieldSpecified;
            }
            set {
                this.interpolationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class TrianglePatchArrayPropertyType : SurfacePatchArrayPropertyType {
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class PolygonPatchArrayPropertyType : SurfacePatchArrayPropertyType {
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [XmlInclude(typeof(TinType))]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class TriangulatedSurfaceType : SurfaceType {
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class TinType : TriangulatedSurfaceType {
        
        private LineStringSegmentType[] stopLinesField;
        
        private LineStringSegmentType[] breakLinesField;

        private LengthType maxLengthField;

        private TinTypeControlPoint controlPointField;
        
        /// <remarks/>
        [XmlArray(Order=0)]
        [XmlArrayItem("LineStringSegment", typeof(LineStringSegmentType), IsNullable=false)]
        public LineStringSegmentType[] stopLines {
            get {
                return this.stopLinesField;
            }
            set {
                this.stopLinesField = value;
            }
        }
        
        /// <remarks/>
        [XmlArray(Order=1)]
        [XmlArrayItem("LineStringSegment", typeof(LineStringSegmentType), IsNullable=false)]
        public LineStringSegmentType[] breakLines {
            get {
                return this.breakLinesField;
            }
            set {
                this.breakLinesField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order=2)]
        public LengthType maxLength {
            get {
                return this.maxLengthField;
            }
            set {
                this.maxLengthField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order=3)]
        public TinTypeControlPoint controlPoint {
            get {
                return this.controlPointField;
            }
            set {
                this.controlPointField = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class TinTypeControlPoint {
        
        private object itemField;
        
        /// <remarks/>
        [XmlElement("pos", typeof(DirectPositionType), Order=0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order=0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class PolyhedralSurfaceType : SurfaceType {
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class PolygonType : AbstractSurfaceType {

        private AbstractRingPropertyType exteriorField;
        
        private AbstractRingPropertyType[] interiorField;
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public AbstractRingPropertyType exterior {
            get {
                return this.exteriorField;
            }
            set {
                this.exteriorField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("interior", Order=1)]
        public AbstractRingPropertyType[] interior {
            get {
                return this.interiorField;
            }
            set {
                this.interiorField = value;
            }
        }
    }
    
    /// <remarks/>
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    public class DirectedFacePropertyType {
        
        private FaceType faceField;
        
        private SignType orientationField;
        
        private string remoteSchemaField;
        
        /// <remarks/>
        public DirectedFacePropertyType() {
            this.orientationField = SignType.Item1;
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public FaceType Face {
            get {
                return this.faceField;
            }
            set {
                this.faceField = value;
            }
        }
        
        /// <remarks/>
        [DefaultValue(SignType.Item1)]
        [XmlAttribute()]
        public SignType orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute(DataType="anyURI", Form=XmlSchemaForm.Qualified)]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
    }
}
