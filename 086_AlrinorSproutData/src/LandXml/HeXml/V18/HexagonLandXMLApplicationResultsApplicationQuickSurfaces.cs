#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationQuickSurfaces : ApplicationType {
        
        private string surfPlusEngineVersionNoField;
        
        private string surfPlusSurfaceNameField;
        
        private string surfPlusDTMJobNameField;
        
        private double surfPlusArea2DField;
        
        private bool surfPlusArea2DFieldSpecified;
        
        private double surfPlusArea3DField;
        
        private bool surfPlusArea3DFieldSpecified;
        
        private double surfPlusLongestSide2DField;
        
        private bool surfPlusLongestSide2DFieldSpecified;
        
        private double surfPlusLongestSide3DField;
        
        private bool surfPlusLongestSide3DFieldSpecified;
        
        private double surfPlusMaxElevationField;
        
        private bool surfPlusMaxElevationFieldSpecified;
        
        private double surfPlusMinElevationField;
        
        private bool surfPlusMinElevationFieldSpecified;
        
        private long surfPlusNoBoundaryPtsField;
        
        private bool surfPlusNoBoundaryPtsFieldSpecified;
        
        private long surfPlusNoPointsTotalField;
        
        private bool surfPlusNoPointsTotalFieldSpecified;
        
        private long surfPlusNoSurfacePtsField;
        
        private bool surfPlusNoSurfacePtsFieldSpecified;
        
        private long surfPlusNoTrianglesField;
        
        private bool surfPlusNoTrianglesFieldSpecified;
        
        private double surfPlusPerimeter2DField;
        
        private bool surfPlusPerimeter2DFieldSpecified;

        private double surfPlusPerimeter3DField;
        
        private bool surfPlusPerimeter3DFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPlusEngineVersionNo {
            get {
                return this.surfPlusEngineVersionNoField;
            }
            set {
                this.surfPlusEngineVersionNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPlusSurfaceName {
            get {
                return this.surfPlusSurfaceNameField;
            }
            set {
                this.surfPlusSurfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPlusDTMJobName {
            get {
                return this.surfPlusDTMJobNameField;
            }
            set {
                this.surfPlusDTMJobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusArea2D {
            get {
                return this.surfPlusArea2DField;
            }
            set {
                this.surfPlusArea2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusArea2DSpecified {
            get {
                return this.surfPlusArea2DFieldSpecified;
            }
            set {
                this.surfPlusArea2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusArea3D {
            get {
                return this.surfPlusArea3DField;
            }
            set {
                this.surfPlusArea3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusArea3DSpecified {
            get {
                return this.surfPlusArea3DFieldSpecified;
            }
            set {
                this.surfPlusArea3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusLongestSide2D {
            get {
                return this.surfPlusLongestSide2DField;
            }
            set {
                this.surfPlusLongestSide2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusLongestSide2DSpecified {
            get {
                return this.surfPlusLongestSide2DFieldSpecified;
            }
            set {
                this.surfPlusLongestSide2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusLongestSide3D {
            get {
                return this.surfPlusLongestSide3DField;
            }
            set {
                this.surfPlusLongestSide3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusLongestSide3DSpecified {
            get {
                return this.surfPlusLongestSide3DFieldSpecified;
            }
            set {
                this.surfPlusLongestSide3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusMaxElevation {
            get {
                return this.surfPlusMaxElevationField;
            }
            set {
                this.surfPlusMaxElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusMaxElevationSpecified {
            get {
                return this.surfPlusMaxElevationFieldSpecified;
            }
            set {
                this.surfPlusMaxElevationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusMinElevation {
            get {
                return this.surfPlusMinElevationField;
            }
            set {
                this.surfPlusMinElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusMinElevationSpecified {
            get {
                return this.surfPlusMinElevationFieldSpecified;
            }
            set {
                this.surfPlusMinElevationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoBoundaryPts {
            get {
                return this.surfPlusNoBoundaryPtsField;
            }
            set {
                this.surfPlusNoBoundaryPtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoBoundaryPtsSpecified {
            get {
                return this.surfPlusNoBoundaryPtsFieldSpecified;
            }
            set {
                this.surfPlusNoBoundaryPtsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoPointsTotal {
            get {
                return this.surfPlusNoPointsTotalField;
            }
            set {
                this.surfPlusNoPointsTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoPointsTotalSpecified {
            get {
                return this.surfPlusNoPointsTotalFieldSpecified;
            }
            set {
                this.surfPlusNoPointsTotalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoSurfacePts {
            get {
                return this.surfPlusNoSurfacePtsField;
            }
            set {
                this.surfPlusNoSurfacePtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoSurfacePtsSpecified {
            get {
                return this.surfPlusNoSurfacePtsFieldSpecified;
            }
            set {
                this.surfPlusNoSurfacePtsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoTriangles {
            get {
                return this.surfPlusNoTrianglesField;
            }
            set {
                this.surfPlusNoTrianglesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoTrianglesSpecified {
            get {
                return this.surfPlusNoTrianglesFieldSpecified;
            }
            set {
                this.surfPlusNoTrianglesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusPerimeter2D {
            get {
                return this.surfPlusPerimeter2DField;
            }
            set {
                this.surfPlusPerimeter2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusPerimeter2DSpecified {
            get {
                return this.surfPlusPerimeter2DFieldSpecified;
            }
            set {
                this.surfPlusPerimeter2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusPerimeter3D {
            get {
                return this.surfPlusPerimeter3DField;
            }
            set {
                this.surfPlusPerimeter3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusPerimeter3DSpecified {
            get {
                return this.surfPlusPerimeter3DFieldSpecified;
            }
            set {
                this.surfPlusPerimeter3DFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
