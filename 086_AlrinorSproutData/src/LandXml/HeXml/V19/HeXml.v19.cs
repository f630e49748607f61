namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationVolumes : ApplicationType {
        
        private double volAreaCut2DField;
        
        private bool volAreaCut2DFieldSpecified;
        
        private double volAreaCut3DField;
        
        private bool volAreaCut3DFieldSpecified;
        
        private double volAreaFill2DField;
        
        private bool volAreaFill2DFieldSpecified;
        
        private double volAreaFill3DField;
        
        private bool volAreaFill3DFieldSpecified;
        
        private double volAreaTotal2DField;
        
        private bool volAreaTotal2DFieldSpecified;
        
        private double volAreaTotal3DField;
        
        private bool volAreaTotal3DFieldSpecified;
        
        private double volAverageThicknessField;
        
        private bool volAverageThicknessFieldSpecified;
        
        private double volReferenceHtField;
        
        private bool volReferenceHtFieldSpecified;
        
        private string volReferencePtIDField;
        
        private string volMeasSurface1Field;
        
        private string volRefSurface2Field;
        
        private string volCalcMethodField;
        
        private double volCutVolumeField;
        
        private bool volCutVolumeFieldSpecified;
        
        private double volFillVolumeField;
        
        private bool volFillVolumeFieldSpecified;
        
        private double volTotalVolumeField;
        
        private bool volTotalVolumeFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaCut2D {
            get {
                return this.volAreaCut2DField;
            }
            set {
                this.volAreaCut2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaCut2DSpecified {
            get {
                return this.volAreaCut2DFieldSpecified;
            }
            set {
                this.volAreaCut2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaCut3D {
            get {
                return this.volAreaCut3DField;
            }
            set {
                this.volAreaCut3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaCut3DSpecified {
            get {
                return this.volAreaCut3DFieldSpecified;
            }
            set {
                this.volAreaCut3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaFill2D {
            get {
                return this.volAreaFill2DField;
            }
            set {
                this.volAreaFill2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaFill2DSpecified {
            get {
                return this.volAreaFill2DFieldSpecified;
            }
            set {
                this.volAreaFill2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaFill3D {
            get {
                return this.volAreaFill3DField;
            }
            set {
                this.volAreaFill3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaFill3DSpecified {
            get {
                return this.volAreaFill3DFieldSpecified;
            }
            set {
                this.volAreaFill3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaTotal2D {
            get {
                return this.volAreaTotal2DField;
            }
            set {
                this.volAreaTotal2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaTotal2DSpecified {
            get {
                return this.volAreaTotal2DFieldSpecified;
            }
            set {
                this.volAreaTotal2DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaTotal3D {
            get {
                return this.volAreaTotal3DField;
            }
            set {
                this.volAreaTotal3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaTotal3DSpecified {
            get {
                return this.volAreaTotal3DFieldSpecified;
            }
            set {
                this.volAreaTotal3DFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAverageThickness {
            get {
                return this.volAverageThicknessField;
            }
            set {
                this.volAverageThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAverageThicknessSpecified {
            get {
                return this.volAverageThicknessFieldSpecified;
            }
            set {
                this.volAverageThicknessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolReferenceHt {
            get {
                return this.volReferenceHtField;
            }
            set {
                this.volReferenceHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolReferenceHtSpecified {
            get {
                return this.volReferenceHtFieldSpecified;
            }
            set {
                this.volReferenceHtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolReferencePtID {
            get {
                return this.volReferencePtIDField;
            }
            set {
                this.volReferencePtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolMeasSurface1 {
            get {
                return this.volMeasSurface1Field;
            }
            set {
                this.volMeasSurface1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolRefSurface2 {
            get {
                return this.volRefSurface2Field;
            }
            set {
                this.volRefSurface2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolCalcMethod {
            get {
                return this.volCalcMethodField;
            }
            set {
                this.volCalcMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolCutVolume {
            get {
                return this.volCutVolumeField;
            }
            set {
                this.volCutVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolCutVolumeSpecified {
            get {
                return this.volCutVolumeFieldSpecified;
            }
            set {
                this.volCutVolumeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolFillVolume {
            get {
                return this.volFillVolumeField;
            }
            set {
                this.volFillVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolFillVolumeSpecified {
            get {
                return this.volFillVolumeFieldSpecified;
            }
            set {
                this.volFillVolumeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolTotalVolume {
            get {
                return this.volTotalVolumeField;
            }
            set {
                this.volTotalVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolTotalVolumeSpecified {
            get {
                return this.volTotalVolumeFieldSpecified;
            }
            set {
                this.volTotalVolumeFieldSpecified = value;
            }
        }
    }
}
