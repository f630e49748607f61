using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.Gml.V321;

namespace Alrinor.Sprout.Data.InfraGml.V100
{ 
    #region RoadType部分
    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    [Serializable()]
    [XmlRoot("Road", Namespace = "http://www.opengis.net/infragml/road/1.0", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadType : FacilityPartType {
        private RoadTypeRoadID roadIDField;
        
        private LengthType approximateWidthField;
        
        private object[] itemsField;
        
        public RoadType() {
            this.roadIDField = new RoadTypeRoadID();
            this.approximateWidthField = new LengthType();
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public RoadTypeRoadID roadID {
            get {
                return this.roadIDField;
            }
            set {
                this.roadIDField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public LengthType approximateWidth {
            get {
                return this.approximateWidthField;
            }
            set {
                this.approximateWidthField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("surface", typeof(SurfacePropertyType1), Order=2)]
        [XmlElement("element", typeof(RoadElementPropertyType), Order=2)]
        [XmlElement("surfaceSet", typeof(SurfaceSetPropertyType), Order=2)]
        [XmlElement("roadElementSet", typeof(RoadElementSetPropertyType), Order=2)]
        [XmlElement("stringLine", typeof(StringLinePropertyType), Order=2)]
        [XmlElement("stringLineSet", typeof(StringLineSetPropertyType), Order=2)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/infragml/road/1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class RoadTypeRoadID {
        
        private IDType idField;
        
        public RoadTypeRoadID() {
            this.idField = new IDType();
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public IDType ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    #endregion
    
    #region SurfaceType部分

    /// <remarks/>
    [XmlType(TypeName = "SurfaceType", Namespace = "http://www.opengis.net/infragml/road/1.0")]
    [Serializable()]
    [XmlRoot("Surface", Namespace = "http://www.opengis.net/infragml/road/1.0", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SurfaceType1 : AbstractDataType
    {
        private SurfaceTypeSurfaceID surfaceIDField;
        
        private SurfaceTypeGeometry geometryField;
        
        public SurfaceType1() {
            this.surfaceIDField = new SurfaceTypeSurfaceID();
            this.geometryField = new SurfaceTypeGeometry();
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public SurfaceTypeSurfaceID surfaceID {
            get {
                return this.surfaceIDField;
            }
            set {
                this.surfaceIDField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public SurfaceTypeGeometry geometry {
            get {
                return this.geometryField;
            }
            set {
                this.geometryField = value;
            }
        }
    }
    
    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/infragml/road/1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class SurfaceTypeSurfaceID {
        
        private IDType idField;
        
        public SurfaceTypeSurfaceID() {
            this.idField = new IDType();
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public IDType ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [Serializable()]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/infragml/road/1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public class SurfaceTypeGeometry {
        
        private Alrinor.Sprout.Data.Gml.V330.TINType tINField;
        
        public SurfaceTypeGeometry() {
            this.tINField = new Alrinor.Sprout.Data.Gml.V330.TINType();
        }
        
        /// <remarks/>
        [XmlElement(Order=0)]
        public Alrinor.Sprout.Data.Gml.V330.TINType TIN {
            get {
                return this.tINField;
            }
            set {
                this.tINField = value;
            }
        }
    }
    #endregion
    
    #region StringLineType部分
    /// <remarks/>
    [XmlType(Namespace = "http://www.opengis.net/infragml/road/1.0")]
    [Serializable()]
    [XmlRoot("StringLine", Namespace = "http://www.opengis.net/infragml/road/1.0", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StringLineType : AbstractDataType {
        private StringLineTypeStringLineID stringLineIDField;
        
        private StringLineTypeGeometry geometryField;

        private AlignmentCurvePropertyType alternativeGeometryField;

        public StringLineType() {
            this.stringLineIDField = new StringLineTypeStringLineID();
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public StringLineTypeStringLineID stringLineID {
            get {
                return this.stringLineIDField;
            }
            set {
                this.stringLineIDField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement(Order=1)]
        public StringLineTypeGeometry geometry {
            get {
                return this.geometryField;
            }
            set {
                this.geometryField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 2)]
        public AlignmentCurvePropertyType alternativeGeometry
        {
            get
            {
                return this.alternativeGeometryField;   
            }
            set
            {
                this.alternativeGeometryField = value;
            }
        }
    }
    #endregion
}
