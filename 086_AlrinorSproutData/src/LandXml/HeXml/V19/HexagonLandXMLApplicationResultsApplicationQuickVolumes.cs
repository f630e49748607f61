namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationQuickVolumes : ApplicationType {
        
        private string volPlusEngineVersionNoField;
        
        private string volPlusCalcMethodField;
        
        private string volPlusMeasSurface1Field;
        
        private string volPlusRefSurface2Field;
        
        private string volPlusReferencePtIDField;
        
        private double volPlusReferenceHtField;
        
        private bool volPlusReferenceHtFieldSpecified;
        
        private double volPlusCutVolumeField;
        
        private bool volPlusCutVolumeFieldSpecified;
        
        private double volPlusFillVolumeField;
        
        private bool volPlusFillVolumeFieldSpecified;
        
        private double volPlusTotalVolumeField;
        
        private bool volPlusTotalVolumeFieldSpecified;
        
        private double volPlusAreaCut2DField;
        
        private bool volPlusAreaCut2DFieldSpecified;
        
        private double volPlusAreaFill2DField;
        
        private bool volPlusAreaFill2DFieldSpecified;
        
        private double volPlusAreaTotal2DField;
        
        private bool volPlusAreaTotal2DFieldSpecified;
        
        private double volPlusAreaCut3DField;
        
        private bool volPlusAreaCut3DFieldSpecified;
        
        private double volPlusAreaFill3DField;
        
        private bool volPlusAreaFill3DFieldSpecified;
        
        private double volPlusAreaTotal3DField;
        
        private bool volPlusAreaTotal3DFieldSpecified;
        
        private double volPlusAverageThicknessField;
        
        private bool volPlusAverageThicknessFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusEngineVersionNo {
            get {
                return this.volPlusEngineVersionNoField;
            }
            set {
                this.volPlusEngineVersionNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusCalcMethod {
            get {
                return this.volPlusCalcMethodField;
            }
            set {
                this.volPlusCalcMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusMeasSurface1 {
            get {
                return this.volPlusMeasSurface1Field;
            }
            set {
                this.volPlusMeasSurface1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusRefSurface2 {
            get {
                return this.volPlusRefSurface2Field;
            }
            set {
                this.volPlusRefSurface2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolPlusReferencePtID {
            get {
                return this.volPlusReferencePtIDField;
            }
            set {
                this.volPlusReferencePtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusReferenceHt {
            get {
                return this.volPlusReferenceHtField;
            }
            set {
                this.volPlusReferenceHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusReferenceHtSpecified {
            get {
                return this.volPlusReferenceHtFieldSpecified;
            }
            set {
                this.volPlusReferenceHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusCutVolume {
            get {
                return this.volPlusCutVolumeField;
            }
            set {
                this.volPlusCutVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusCutVolumeSpecified {
            get {
                return this.volPlusCutVolumeFieldSpecified;
            }
            set {
                this.volPlusCutVolumeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusFillVolume {
            get {
                return this.volPlusFillVolumeField;
            }
            set {
                this.volPlusFillVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusFillVolumeSpecified {
            get {
                return this.volPlusFillVolumeFieldSpecified;
            }
            set {
                this.volPlusFillVolumeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusTotalVolume {
            get {
                return this.volPlusTotalVolumeField;
            }
            set {
                this.volPlusTotalVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusTotalVolumeSpecified {
            get {
                return this.volPlusTotalVolumeFieldSpecified;
            }
            set {
                this.volPlusTotalVolumeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaCut2D {
            get {
                return this.volPlusAreaCut2DField;
            }
            set {
                this.volPlusAreaCut2DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaCut2DSpecified {
            get {
                return this.volPlusAreaCut2DFieldSpecified;
            }
            set {
                this.volPlusAreaCut2DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaFill2D {
            get {
                return this.volPlusAreaFill2DField;
            }
            set {
                this.volPlusAreaFill2DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaFill2DSpecified {
            get {
                return this.volPlusAreaFill2DFieldSpecified;
            }
            set {
                this.volPlusAreaFill2DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaTotal2D {
            get {
                return this.volPlusAreaTotal2DField;
            }
            set {
                this.volPlusAreaTotal2DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaTotal2DSpecified {
            get {
                return this.volPlusAreaTotal2DFieldSpecified;
            }
            set {
                this.volPlusAreaTotal2DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaCut3D {
            get {
                return this.volPlusAreaCut3DField;
            }
            set {
                this.volPlusAreaCut3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaCut3DSpecified {
            get {
                return this.volPlusAreaCut3DFieldSpecified;
            }
            set {
                this.volPlusAreaCut3DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaFill3D {
            get {
                return this.volPlusAreaFill3DField;
            }
            set {
                this.volPlusAreaFill3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaFill3DSpecified {
            get {
                return this.volPlusAreaFill3DFieldSpecified;
            }
            set {
                this.volPlusAreaFill3DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAreaTotal3D {
            get {
                return this.volPlusAreaTotal3DField;
            }
            set {
                this.volPlusAreaTotal3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAreaTotal3DSpecified {
            get {
                return this.volPlusAreaTotal3DFieldSpecified;
            }
            set {
                this.volPlusAreaTotal3DFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolPlusAverageThickness {
            get {
                return this.volPlusAverageThicknessField;
            }
            set {
                this.volPlusAverageThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolPlusAverageThicknessSpecified {
            get {
                return this.volPlusAverageThicknessFieldSpecified;
            }
            set {
                this.volPlusAverageThicknessFieldSpecified = value;
            }
        }
    }
}
