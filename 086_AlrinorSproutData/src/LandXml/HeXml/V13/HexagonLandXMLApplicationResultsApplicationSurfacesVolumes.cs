namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public partial class HexagonLandXMLApplicationResultsApplicationSurfacesVolumes : ApplicationType {
        
        private string surfVolSurfaceNameField;
        
        private double? surfVolArea2DField;
        
        private double? surfVolArea3DField;
        
        private double? surfVolLongestSide2DField;
        
        private double? surfVolLongestSide3DField;
        
        private double? surfVolMaxElevationField;
        
        private double? surfVolMinElevationField;
        
        private string surfVolNoBoundaryPtsField;
        
        private string surfVolNoSurfacePtsField;
        
        private string surfVolNoPointsTotalField;
        
        private string surfVolNoTrianglesField;
        
        private double? surfVolPerimeter2DField;
        
        private double? surfVolPerimeter3DField;
        
        private string surfVolEngineVersionNoField;
        
        private string surfVolPointIDField;
        
        private double? surfVolAreaCut2DField;
        
        private double? surfVolAreaCut3DField;
        
        private double? surfVolAreaFill2DField;
        
        private double? surfVolAreaFill3DField;
        
        private double? surfVolAreaTotal2DField;
        
        private double? surfVolAreaTotal3DField;
        
        private double? surfVolAverageThicknessField;
        
        private double? surfVolReferenceHtField;
        
        private string surfVolReferencePtIDField;
        
        private string surfVolMeasSurface1Field;
        
        private string surfVolRefSurface2Field;
        
        private string surfVolCalcMethodVolumeField;
        
        private double? surfVolCutVolumeField;
        
        private double? surfVolFillVolumeField;
        
        private double? surfVolTotalVolumeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolSurfaceName {
            get {
                return this.surfVolSurfaceNameField;
            }
            set {
                this.surfVolSurfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolArea2D {
            get {
                return this.surfVolArea2DField.HasValue ? this.surfVolArea2DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolArea2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolArea2DSpecified {
            get {
                return this.surfVolArea2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolArea2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolArea3D {
            get {
                return this.surfVolArea3DField.HasValue ? this.surfVolArea3DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolArea3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolArea3DSpecified {
            get {
                return this.surfVolArea3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolArea3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolLongestSide2D {
            get {
                return this.surfVolLongestSide2DField.HasValue ? this.surfVolLongestSide2DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolLongestSide2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolLongestSide2DSpecified {
            get {
                return this.surfVolLongestSide2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolLongestSide2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolLongestSide3D {
            get {
                return this.surfVolLongestSide3DField.HasValue ? this.surfVolLongestSide3DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolLongestSide3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolLongestSide3DSpecified {
            get {
                return this.surfVolLongestSide3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolLongestSide3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolMaxElevation {
            get {
                return this.surfVolMaxElevationField.HasValue ? this.surfVolMaxElevationField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolMaxElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolMaxElevationSpecified {
            get {
                return this.surfVolMaxElevationField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolMaxElevationField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolMinElevation {
            get {
                return this.surfVolMinElevationField.HasValue ? this.surfVolMinElevationField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolMinElevationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolMinElevationSpecified {
            get {
                return this.surfVolMinElevationField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolMinElevationField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfVolNoBoundaryPts {
            get {
                return this.surfVolNoBoundaryPtsField;
            }
            set {
                this.surfVolNoBoundaryPtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfVolNoSurfacePts {
            get {
                return this.surfVolNoSurfacePtsField;
            }
            set {
                this.surfVolNoSurfacePtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfVolNoPointsTotal {
            get {
                return this.surfVolNoPointsTotalField;
            }
            set {
                this.surfVolNoPointsTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SurfVolNoTriangles {
            get {
                return this.surfVolNoTrianglesField;
            }
            set {
                this.surfVolNoTrianglesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolPerimeter2D {
            get {
                return this.surfVolPerimeter2DField.HasValue ? this.surfVolPerimeter2DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolPerimeter2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolPerimeter2DSpecified {
            get {
                return this.surfVolPerimeter2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolPerimeter2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolPerimeter3D {
            get {
                return this.surfVolPerimeter3DField.HasValue ? this.surfVolPerimeter3DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolPerimeter3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolPerimeter3DSpecified {
            get {
                return this.surfVolPerimeter3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolPerimeter3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolEngineVersionNo {
            get {
                return this.surfVolEngineVersionNoField;
            }
            set {
                this.surfVolEngineVersionNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolPointID {
            get {
                return this.surfVolPointIDField;
            }
            set {
                this.surfVolPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAreaCut2D {
            get {
                return this.surfVolAreaCut2DField.HasValue ? this.surfVolAreaCut2DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAreaCut2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAreaCut2DSpecified {
            get {
                return this.surfVolAreaCut2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAreaCut2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAreaCut3D {
            get {
                return this.surfVolAreaCut3DField.HasValue ? this.surfVolAreaCut3DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAreaCut3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAreaCut3DSpecified {
            get {
                return this.surfVolAreaCut3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAreaCut3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAreaFill2D {
            get {
                return this.surfVolAreaFill2DField.HasValue ? this.surfVolAreaFill2DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAreaFill2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAreaFill2DSpecified {
            get {
                return this.surfVolAreaFill2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAreaFill2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAreaFill3D {
            get {
                return this.surfVolAreaFill3DField.HasValue ? this.surfVolAreaFill3DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAreaFill3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAreaFill3DSpecified {
            get {
                return this.surfVolAreaFill3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAreaFill3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAreaTotal2D {
            get {
                return this.surfVolAreaTotal2DField.HasValue ? this.surfVolAreaTotal2DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAreaTotal2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAreaTotal2DSpecified {
            get {
                return this.surfVolAreaTotal2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAreaTotal2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAreaTotal3D {
            get {
                return this.surfVolAreaTotal3DField.HasValue ? this.surfVolAreaTotal3DField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAreaTotal3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAreaTotal3DSpecified {
            get {
                return this.surfVolAreaTotal3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAreaTotal3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolAverageThickness {
            get {
                return this.surfVolAverageThicknessField.HasValue ? this.surfVolAverageThicknessField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolAverageThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolAverageThicknessSpecified {
            get {
                return this.surfVolAverageThicknessField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolAverageThicknessField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolReferenceHt {
            get {
                return this.surfVolReferenceHtField.HasValue ? this.surfVolReferenceHtField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolReferenceHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolReferenceHtSpecified {
            get {
                return this.surfVolReferenceHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolReferenceHtField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolReferencePtID {
            get {
                return this.surfVolReferencePtIDField;
            }
            set {
                this.surfVolReferencePtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolMeasSurface1 {
            get {
                return this.surfVolMeasSurface1Field;
            }
            set {
                this.surfVolMeasSurface1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolRefSurface2 {
            get {
                return this.surfVolRefSurface2Field;
            }
            set {
                this.surfVolRefSurface2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfVolCalcMethodVolume {
            get {
                return this.surfVolCalcMethodVolumeField;
            }
            set {
                this.surfVolCalcMethodVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolCutVolume {
            get {
                return this.surfVolCutVolumeField.HasValue ? this.surfVolCutVolumeField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolCutVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolCutVolumeSpecified {
            get {
                return this.surfVolCutVolumeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolCutVolumeField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolFillVolume {
            get {
                return this.surfVolFillVolumeField.HasValue ? this.surfVolFillVolumeField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolFillVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolFillVolumeSpecified {
            get {
                return this.surfVolFillVolumeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolFillVolumeField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfVolTotalVolume {
            get {
                return this.surfVolTotalVolumeField.HasValue ? this.surfVolTotalVolumeField.GetValueOrDefault() : default( System.Double );
            }
            set {
                this.surfVolTotalVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfVolTotalVolumeSpecified {
            get {
                return this.surfVolTotalVolumeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfVolTotalVolumeField = default(System.Nullable<double>);
                }
            }
        }
    }
}
