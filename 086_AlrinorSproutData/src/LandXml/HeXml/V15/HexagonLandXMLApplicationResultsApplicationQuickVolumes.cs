namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationQuickVolumes : ApplicationType {
        
        private string volPlusEngineVersionNoField;
        
        private string volPlusCalcMethodField;
        
        private string volPlusMeasSurface1Field;
        
        private string volPlusRefSurface2Field;
        
        private string volPlusReferencePtIDField;
        
        private System.Nullable<double> volPlusReferenceHtField;
        
        private System.Nullable<double> volPlusCutVolumeField;
        
        private System.Nullable<double> volPlusFillVolumeField;
        
        private System.Nullable<double> volPlusTotalVolumeField;
        
        private System.Nullable<double> volPlusAreaCut2DField;
        
        private System.Nullable<double> volPlusAreaFill2DField;
        
        private System.Nullable<double> volPlusAreaTotal2DField;
        
        private System.Nullable<double> volPlusAreaCut3DField;
        
        private System.Nullable<double> volPlusAreaFill3DField;
        
        private System.Nullable<double> volPlusAreaTotal3DField;
        
        private System.Nullable<double> volPlusAverageThicknessField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusEngineVersionNo {
            get {
                return this.volPlusEngineVersionNoField;
            }
            set {
                this.volPlusEngineVersionNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusCalcMethod {
            get {
                return this.volPlusCalcMethodField;
            }
            set {
                this.volPlusCalcMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusMeasSurface1 {
            get {
                return this.volPlusMeasSurface1Field;
            }
            set {
                this.volPlusMeasSurface1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusRefSurface2 {
            get {
                return this.volPlusRefSurface2Field;
            }
            set {
                this.volPlusRefSurface2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusReferencePtID {
            get {
                return this.volPlusReferencePtIDField;
            }
            set {
                this.volPlusReferencePtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusReferenceHt {
            get {
                if ((this.volPlusReferenceHtField.HasValue == true)) {
                    return this.volPlusReferenceHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusReferenceHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusReferenceHtSpecified {
            get {
                return this.volPlusReferenceHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusReferenceHtField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusCutVolume {
            get {
                if ((this.volPlusCutVolumeField.HasValue == true)) {
                    return this.volPlusCutVolumeField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusCutVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusCutVolumeSpecified {
            get {
                return this.volPlusCutVolumeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusCutVolumeField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusFillVolume {
            get {
                if ((this.volPlusFillVolumeField.HasValue == true)) {
                    return this.volPlusFillVolumeField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusFillVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusFillVolumeSpecified {
            get {
                return this.volPlusFillVolumeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusFillVolumeField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusTotalVolume {
            get {
                if ((this.volPlusTotalVolumeField.HasValue == true)) {
                    return this.volPlusTotalVolumeField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusTotalVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusTotalVolumeSpecified {
            get {
                return this.volPlusTotalVolumeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusTotalVolumeField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaCut2D {
            get {
                if ((this.volPlusAreaCut2DField.HasValue == true)) {
                    return this.volPlusAreaCut2DField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAreaCut2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaCut2DSpecified {
            get {
                return this.volPlusAreaCut2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAreaCut2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaFill2D {
            get {
                if ((this.volPlusAreaFill2DField.HasValue == true)) {
                    return this.volPlusAreaFill2DField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAreaFill2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaFill2DSpecified {
            get {
                return this.volPlusAreaFill2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAreaFill2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaTotal2D {
            get {
                if ((this.volPlusAreaTotal2DField.HasValue == true)) {
                    return this.volPlusAreaTotal2DField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAreaTotal2DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaTotal2DSpecified {
            get {
                return this.volPlusAreaTotal2DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAreaTotal2DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaCut3D {
            get {
                if ((this.volPlusAreaCut3DField.HasValue == true)) {
                    return this.volPlusAreaCut3DField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAreaCut3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaCut3DSpecified {
            get {
                return this.volPlusAreaCut3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAreaCut3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaFill3D {
            get {
                if ((this.volPlusAreaFill3DField.HasValue == true)) {
                    return this.volPlusAreaFill3DField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAreaFill3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaFill3DSpecified {
            get {
                return this.volPlusAreaFill3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAreaFill3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaTotal3D {
            get {
                if ((this.volPlusAreaTotal3DField.HasValue == true)) {
                    return this.volPlusAreaTotal3DField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAreaTotal3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaTotal3DSpecified {
            get {
                return this.volPlusAreaTotal3DField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAreaTotal3DField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAverageThickness {
            get {
                if ((this.volPlusAverageThicknessField.HasValue == true)) {
                    return this.volPlusAverageThicknessField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.volPlusAverageThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAverageThicknessSpecified {
            get {
                return this.volPlusAverageThicknessField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.volPlusAverageThicknessField = default(System.Nullable<double>);
                }
            }
        }
    }
}
