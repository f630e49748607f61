using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationSurfaces : ApplicationType {
        
        private string surfSurfaceNameField;
        
        private double surfArea2DField;
        
        private bool surfArea2DFieldSpecified;
        
        private double surfArea3DField;
        
        private bool surfArea3DFieldSpecified;
        
        private double surfLongestSide2DField;
        
        private bool surfLongestSide2DFieldSpecified;
        
        private double surfLongestSide3DField;
        
        private bool surfLongestSide3DFieldSpecified;
        
        private double surfMaxElevationField;
        
        private bool surfMaxElevationFieldSpecified;
        
        private double surfMinElevationField;
        
        private bool surfMinElevationFieldSpecified;
        
        private string surfNoBoundaryPtsField;
        
        private string surfNoSurfacePtsField;
        
        private string surfNoPointsTotalField;
        
        private string surfNoTrianglesField;
        
        private double surfPerimeter2DField;
        
        private bool surfPerimeter2DFieldSpecified;
        
        private double surfPerimeter3DField;
        
        private bool surfPerimeter3DFieldSpecified;
        
        private string surfEngineVersionNoField;
        
        private string surfPointIDField;
        
        private string surfPointRoleField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfSurfaceName {
            get {
                return this.surfSurfaceNameField;
            }
            set {
                this.surfSurfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfArea2D {
            get {
                return this.surfArea2DField;
            }
            set {
                this.surfArea2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfArea2DSpecified {
            get {
                return this.surfArea2DFieldSpecified;
            }
            set {
                this.surfArea2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfArea3D {
            get {
                return this.surfArea3DField;
            }
            set {
                this.surfArea3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfArea3DSpecified {
            get {
                return this.surfArea3DFieldSpecified;
            }
            set {
                this.surfArea3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfLongestSide2D {
            get {
                return this.surfLongestSide2DField;
            }
            set {
                this.surfLongestSide2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfLongestSide2DSpecified {
            get {
                return this.surfLongestSide2DFieldSpecified;
            }
            set {
                this.surfLongestSide2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfLongestSide3D {
            get {
                return this.surfLongestSide3DField;
            }
            set {
                this.surfLongestSide3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfLongestSide3DSpecified {
            get {
                return this.surfLongestSide3DFieldSpecified;
            }
            set {
                this.surfLongestSide3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfMaxElevation {
            get {
                return this.surfMaxElevationField;
            }
            set {
                this.surfMaxElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfMaxElevationSpecified {
            get {
                return this.surfMaxElevationFieldSpecified;
            }
            set {
                this.surfMaxElevationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfMinElevation {
            get {
                return this.surfMinElevationField;
            }
            set {
                this.surfMinElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfMinElevationSpecified {
            get {
                return this.surfMinElevationFieldSpecified;
            }
            set {
                this.surfMinElevationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfNoBoundaryPts {
            get {
                return this.surfNoBoundaryPtsField;
            }
            set {
                this.surfNoBoundaryPtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfNoSurfacePts {
            get {
                return this.surfNoSurfacePtsField;
            }
            set {
                this.surfNoSurfacePtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfNoPointsTotal {
            get {
                return this.surfNoPointsTotalField;
            }
            set {
                this.surfNoPointsTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfNoTriangles {
            get {
                return this.surfNoTrianglesField;
            }
            set {
                this.surfNoTrianglesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPerimeter2D {
            get {
                return this.surfPerimeter2DField;
            }
            set {
                this.surfPerimeter2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPerimeter2DSpecified {
            get {
                return this.surfPerimeter2DFieldSpecified;
            }
            set {
                this.surfPerimeter2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPerimeter3D {
            get {
                return this.surfPerimeter3DField;
            }
            set {
                this.surfPerimeter3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPerimeter3DSpecified {
            get {
                return this.surfPerimeter3DFieldSpecified;
            }
            set {
                this.surfPerimeter3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfEngineVersionNo {
            get {
                return this.surfEngineVersionNoField;
            }
            set {
                this.surfEngineVersionNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPointID {
            get {
                return this.surfPointIDField;
            }
            set {
                this.surfPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPointRole {
            get {
                return this.surfPointRoleField;
            }
            set {
                this.surfPointRoleField = value;
            }
        }
    }
}
