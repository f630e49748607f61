#pragma warning disable 1591

namespace EsriFileGDB {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectedCoordinateSystem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeographicCoordinateSystem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnknownCoordinateSystem))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    public abstract partial class SpatialReference {
        
        private string wKTField;
        
        private double xOriginField;
        
        private bool xOriginFieldSpecified;
        
        private double yOriginField;
        
        private bool yOriginFieldSpecified;
        
        private double xYScaleField;
        
        private bool xYScaleFieldSpecified;
        
        private double zOriginField;
        
        private bool zOriginFieldSpecified;
        
        private double zScaleField;
        
        private bool zScaleFieldSpecified;
        
        private double mOriginField;
        
        private bool mOriginFieldSpecified;
        
        private double mScaleField;
        
        private bool mScaleFieldSpecified;
        
        private double xYToleranceField;
        
        private bool xYToleranceFieldSpecified;
        
        private double zToleranceField;
        
        private bool zToleranceFieldSpecified;
        
        private double mToleranceField;
        
        private bool mToleranceFieldSpecified;
        
        private bool highPrecisionField;
        
        private bool highPrecisionFieldSpecified;
        
        private double leftLongitudeField;
        
        private bool leftLongitudeFieldSpecified;
        
        private int wKIDField;
        
        private bool wKIDFieldSpecified;
        
        private int latestWKIDField;
        
        private bool latestWKIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WKT {
            get {
                return this.wKTField;
            }
            set {
                this.wKTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double XOrigin {
            get {
                return this.xOriginField;
            }
            set {
                this.xOriginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XOriginSpecified {
            get {
                return this.xOriginFieldSpecified;
            }
            set {
                this.xOriginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double YOrigin {
            get {
                return this.yOriginField;
            }
            set {
                this.yOriginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YOriginSpecified {
            get {
                return this.yOriginFieldSpecified;
            }
            set {
                this.yOriginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double XYScale {
            get {
                return this.xYScaleField;
            }
            set {
                this.xYScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XYScaleSpecified {
            get {
                return this.xYScaleFieldSpecified;
            }
            set {
                this.xYScaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ZOrigin {
            get {
                return this.zOriginField;
            }
            set {
                this.zOriginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZOriginSpecified {
            get {
                return this.zOriginFieldSpecified;
            }
            set {
                this.zOriginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ZScale {
            get {
                return this.zScaleField;
            }
            set {
                this.zScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZScaleSpecified {
            get {
                return this.zScaleFieldSpecified;
            }
            set {
                this.zScaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double MOrigin {
            get {
                return this.mOriginField;
            }
            set {
                this.mOriginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MOriginSpecified {
            get {
                return this.mOriginFieldSpecified;
            }
            set {
                this.mOriginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double MScale {
            get {
                return this.mScaleField;
            }
            set {
                this.mScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MScaleSpecified {
            get {
                return this.mScaleFieldSpecified;
            }
            set {
                this.mScaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double XYTolerance {
            get {
                return this.xYToleranceField;
            }
            set {
                this.xYToleranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XYToleranceSpecified {
            get {
                return this.xYToleranceFieldSpecified;
            }
            set {
                this.xYToleranceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ZTolerance {
            get {
                return this.zToleranceField;
            }
            set {
                this.zToleranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZToleranceSpecified {
            get {
                return this.zToleranceFieldSpecified;
            }
            set {
                this.zToleranceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double MTolerance {
            get {
                return this.mToleranceField;
            }
            set {
                this.mToleranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MToleranceSpecified {
            get {
                return this.mToleranceFieldSpecified;
            }
            set {
                this.mToleranceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool HighPrecision {
            get {
                return this.highPrecisionField;
            }
            set {
                this.highPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HighPrecisionSpecified {
            get {
                return this.highPrecisionFieldSpecified;
            }
            set {
                this.highPrecisionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double LeftLongitude {
            get {
                return this.leftLongitudeField;
            }
            set {
                this.leftLongitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftLongitudeSpecified {
            get {
                return this.leftLongitudeFieldSpecified;
            }
            set {
                this.leftLongitudeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int WKID {
            get {
                return this.wKIDField;
            }
            set {
                this.wKIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WKIDSpecified {
            get {
                return this.wKIDFieldSpecified;
            }
            set {
                this.wKIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int LatestWKID {
            get {
                return this.latestWKIDField;
            }
            set {
                this.latestWKIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatestWKIDSpecified {
            get {
                return this.latestWKIDFieldSpecified;
            }
            set {
                this.latestWKIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UnknownCoordinateSystem : SpatialReference {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GeographicCoordinateSystem : SpatialReference {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProjectedCoordinateSystem : SpatialReference {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TriangleFan : Geometry {
        
        private Point[] pointArrayField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Point[] PointArray {
            get {
                return this.pointArrayField;
            }
            set {
                this.pointArrayField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPatchN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPatchB))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    public abstract partial class MultiPatch : Geometry {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MultiPatchN : MultiPatch {
        
        private bool hasIDField;
        
        private bool hasZField;
        
        private bool hasMField;
        
        private Envelope extentField;
        
        private Geometry[] surfacePatchArrayField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool HasID {
            get {
                return this.hasIDField;
            }
            set {
                this.hasIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool HasZ {
            get {
                return this.hasZField;
            }
            set {
                this.hasZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool HasM {
            get {
                return this.hasMField;
            }
            set {
                this.hasMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Envelope Extent {
            get {
                return this.extentField;
            }
            set {
                this.extentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SurfacePatch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Geometry[] SurfacePatchArray {
            get {
                return this.surfacePatchArrayField;
            }
            set {
                this.surfacePatchArrayField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnvelopeN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnvelopeB))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.esri.com/schemas/ArcGIS/10.3", IsNullable=true)]
    public partial class Envelope : Geometry {
    }
}

#pragma warning restore 1591
