using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationQuickSurfaces : ApplicationType {
        private string surfPlusEngineVersionNoField;
        private string surfPlusSurfaceNameField;
        private string surfPlusDTMJobNameField;
        private double? surfPlusArea2DField;
        private double? surfPlusArea3DField;
        private double? surfPlusLongestSide2DField;
        private double? surfPlusLongestSide3DField;
        private double? surfPlusMaxElevationField;
        private double? surfPlusMinElevationField;
        private long? surfPlusNoBoundaryPtsField;
        private long? surfPlusNoPointsTotalField;
        private long? surfPlusNoSurfacePtsField;
        private long? surfPlusNoTrianglesField;
        private double? surfPlusPerimeter2DField;
        private double? surfPlusPerimeter3DField;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPlusEngineVersionNo {
            get {
                return this.surfPlusEngineVersionNoField;
            }
            set {
                this.surfPlusEngineVersionNoField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPlusSurfaceName {
            get {
                return this.surfPlusSurfaceNameField;
            }
            set {
                this.surfPlusSurfaceNameField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SurfPlusDTMJobName {
            get {
                return this.surfPlusDTMJobNameField;
            }
            set {
                this.surfPlusDTMJobNameField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusArea2D {
            get {
                if (!this.surfPlusArea2DField.HasValue) {
                    return default;
                }
                return this.surfPlusArea2DField.Value;
            }
            set {
                this.surfPlusArea2DField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusArea2DSpecified {
            get {
                return this.surfPlusArea2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusArea2DField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusArea3D {
            get {
                if (!this.surfPlusArea3DField.HasValue) {
                    return default;
                }
                return this.surfPlusArea3DField.Value;
            }
            set {
                this.surfPlusArea3DField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusArea3DSpecified {
            get {
                return this.surfPlusArea3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusArea3DField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusLongestSide2D {
            get {
                if (!this.surfPlusLongestSide2DField.HasValue) {
                    return default;
                }
                return this.surfPlusLongestSide2DField.Value;
            }
            set {
                this.surfPlusLongestSide2DField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusLongestSide2DSpecified {
            get {
                return this.surfPlusLongestSide2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusLongestSide2DField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusLongestSide3D {
            get {
                if (!this.surfPlusLongestSide3DField.HasValue) {
                    return default;
                }
                return this.surfPlusLongestSide3DField.Value;
            }
            set {
                this.surfPlusLongestSide3DField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusLongestSide3DSpecified {
            get {
                return this.surfPlusLongestSide3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusLongestSide3DField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusMaxElevation {
            get {
                if (!this.surfPlusMaxElevationField.HasValue) {
                    return default;
                }
                return this.surfPlusMaxElevationField.Value;
            }
            set {
                this.surfPlusMaxElevationField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusMaxElevationSpecified {
            get {
                return this.surfPlusMaxElevationField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusMaxElevationField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusMinElevation {
            get {
                if (!this.surfPlusMinElevationField.HasValue) {
                    return default;
                }
                return this.surfPlusMinElevationField.Value;
            }
            set {
                this.surfPlusMinElevationField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusMinElevationSpecified {
            get {
                return this.surfPlusMinElevationField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusMinElevationField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoBoundaryPts {
            get {
                if (!this.surfPlusNoBoundaryPtsField.HasValue) {
                    return default;
                }
                return this.surfPlusNoBoundaryPtsField.Value;
            }
            set {
                this.surfPlusNoBoundaryPtsField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoBoundaryPtsSpecified {
            get {
                return this.surfPlusNoBoundaryPtsField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusNoBoundaryPtsField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoPointsTotal {
            get {
                if (!this.surfPlusNoPointsTotalField.HasValue) {
                    return default;
                }
                return this.surfPlusNoPointsTotalField.Value;
            }
            set {
                this.surfPlusNoPointsTotalField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoPointsTotalSpecified {
            get {
                return this.surfPlusNoPointsTotalField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusNoPointsTotalField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoSurfacePts {
            get {
                if (!this.surfPlusNoSurfacePtsField.HasValue) {
                    return default;
                }
                return this.surfPlusNoSurfacePtsField.Value;
            }
            set {
                this.surfPlusNoSurfacePtsField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoSurfacePtsSpecified {
            get {
                return this.surfPlusNoSurfacePtsField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusNoSurfacePtsField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long SurfPlusNoTriangles {
            get {
                if (!this.surfPlusNoTrianglesField.HasValue) {
                    return default;
                }
                return this.surfPlusNoTrianglesField.Value;
            }
            set {
                this.surfPlusNoTrianglesField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusNoTrianglesSpecified {
            get {
                return this.surfPlusNoTrianglesField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusNoTrianglesField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusPerimeter2D {
            get {
                if (!this.surfPlusPerimeter2DField.HasValue) {
                    return default;
                }
                return this.surfPlusPerimeter2DField.Value;
            }
            set {
                this.surfPlusPerimeter2DField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusPerimeter2DSpecified {
            get {
                return this.surfPlusPerimeter2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusPerimeter2DField = default;
                }
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double SurfPlusPerimeter3D {
            get {
                if (!this.surfPlusPerimeter3DField.HasValue) {
                    return default;
                }
                return this.surfPlusPerimeter3DField.Value;
            }
            set {
                this.surfPlusPerimeter3DField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurfPlusPerimeter3DSpecified {
            get {
                return this.surfPlusPerimeter3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.surfPlusPerimeter3DField = default;
                }
            }
        }
    }
}
