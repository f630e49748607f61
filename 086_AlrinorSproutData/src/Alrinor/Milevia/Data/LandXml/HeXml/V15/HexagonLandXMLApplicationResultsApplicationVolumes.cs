using System.Xml.Serialization;
namespace Alrinor.Milevia.Data.LandXml.HeXml.V15 {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class HexagonLandXMLApplicationResultsApplicationVolumes : ApplicationType {
        private System.Nullable<double> volAreaCut2DField;
        private System.Nullable<double> volAreaCut3DField;
        private System.Nullable<double> volAreaFill2DField;
        private System.Nullable<double> volAreaFill3DField;
        private System.Nullable<double> volAreaTotal2DField;
        private System.Nullable<double> volAreaTotal3DField;
        private System.Nullable<double> volAverageThicknessField;
        private System.Nullable<double> volReferenceHtField;
        private string volReferencePtIDField;
        private string volMeasSurface1Field;
        private string volRefSurface2Field;
        private string volCalcMethodField;
        private System.Nullable<double> volCutVolumeField;
        private System.Nullable<double> volFillVolumeField;
        private System.Nullable<double> volTotalVolumeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaCut2D {
            get { return this.volAreaCut2DField.GetValueOrDefault(); }
            set { this.volAreaCut2DField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaCut2DSpecified {
            get { return this.volAreaCut2DField.HasValue; }
            set { if (!value) { this.volAreaCut2DField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaCut3D {
            get { return this.volAreaCut3DField.GetValueOrDefault(); }
            set { this.volAreaCut3DField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaCut3DSpecified {
            get { return this.volAreaCut3DField.HasValue; }
            set { if (!value) { this.volAreaCut3DField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaFill2D {
            get { return this.volAreaFill2DField.GetValueOrDefault(); }
            set { this.volAreaFill2DField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaFill2DSpecified {
            get { return this.volAreaFill2DField.HasValue; }
            set { if (!value) { this.volAreaFill2DField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaFill3D {
            get { return this.volAreaFill3DField.GetValueOrDefault(); }
            set { this.volAreaFill3DField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaFill3DSpecified {
            get { return this.volAreaFill3DField.HasValue; }
            set { if (!value) { this.volAreaFill3DField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaTotal2D {
            get { return this.volAreaTotal2DField.GetValueOrDefault(); }
            set { this.volAreaTotal2DField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaTotal2DSpecified {
            get { return this.volAreaTotal2DField.HasValue; }
            set { if (!value) { this.volAreaTotal2DField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAreaTotal3D {
            get { return this.volAreaTotal3DField.GetValueOrDefault(); }
            set { this.volAreaTotal3DField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAreaTotal3DSpecified {
            get { return this.volAreaTotal3DField.HasValue; }
            set { if (!value) { this.volAreaTotal3DField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolAverageThickness {
            get { return this.volAverageThicknessField.GetValueOrDefault(); }
            set { this.volAverageThicknessField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolAverageThicknessSpecified {
            get { return this.volAverageThicknessField.HasValue; }
            set { if (!value) { this.volAverageThicknessField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolReferenceHt {
            get { return this.volReferenceHtField.GetValueOrDefault(); }
            set { this.volReferenceHtField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolReferenceHtSpecified {
            get { return this.volReferenceHtField.HasValue; }
            set { if (!value) { this.volReferenceHtField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolReferencePtID {
            get { return this.volReferencePtIDField; }
            set { this.volReferencePtIDField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolMeasSurface1 {
            get { return this.volMeasSurface1Field; }
            set { this.volMeasSurface1Field = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolRefSurface2 {
            get { return this.volRefSurface2Field; }
            set { this.volRefSurface2Field = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VolCalcMethod {
            get { return this.volCalcMethodField; }
            set { this.volCalcMethodField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolCutVolume {
            get { return this.volCutVolumeField.GetValueOrDefault(); }
            set { this.volCutVolumeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolCutVolumeSpecified {
            get { return this.volCutVolumeField.HasValue; }
            set { if (!value) { this.volCutVolumeField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolFillVolume {
            get { return this.volFillVolumeField.GetValueOrDefault(); }
            set { this.volFillVolumeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolFillVolumeSpecified {
            get { return this.volFillVolumeField.HasValue; }
            set { if (!value) { this.volFillVolumeField = null; } }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VolTotalVolume {
            get { return this.volTotalVolumeField.GetValueOrDefault(); }
            set { this.volTotalVolumeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolTotalVolumeSpecified {
            get { return this.volTotalVolumeField.HasValue; }
            set { if (!value) { this.volTotalVolumeField = null; } }
        }
        }
}
