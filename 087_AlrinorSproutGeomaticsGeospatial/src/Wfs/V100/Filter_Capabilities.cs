namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V100 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ogc")]
    public class Filter_Capabilities {
        
        private Spatial_CapabilitiesType spatial_CapabilitiesField;
        
        private Scalar_CapabilitiesType scalar_CapabilitiesField;

        public Filter_Capabilities() {
            this.scalar_CapabilitiesField = new Scalar_CapabilitiesType();
            this.spatial_CapabilitiesField = new Spatial_CapabilitiesType();
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Spatial_CapabilitiesType Spatial_Capabilities {
            get {
                return this.spatial_CapabilitiesField;
            }
            set {
                this.spatial_CapabilitiesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Scalar_CapabilitiesType Scalar_Capabilities {
            get {
                return this.scalar_CapabilitiesField;
            }
            set {
                this.scalar_CapabilitiesField = value;
            }
        }

        public bool Spatial_CapabilitiesSpecified {
            get {
                return !object.Equals(this.spatial_CapabilitiesField, null);
            }
        }

        public bool Scalar_CapabilitiesSpecified {
            get {
                return !object.Equals(this.scalar_CapabilitiesField, null);
            }
        }
    }
}
