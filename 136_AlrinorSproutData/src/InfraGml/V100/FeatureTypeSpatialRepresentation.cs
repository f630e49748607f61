using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/core/1.0")]
    public partial class FeatureTypeSpatialRepresentation {
        
        private SpatialRepresentationType spatialRepresentationField;
        
        public FeatureTypeSpatialRepresentation() {
            this.spatialRepresentationField = new SpatialRepresentationType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SpatialRepresentationType SpatialRepresentation {
            get {
                return this.spatialRepresentationField;
            }
            set {
                this.spatialRepresentationField = value;
            }
        }
    }
}
