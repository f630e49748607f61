using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/core/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("Feature", Namespace="http://www.opengis.net/infragml/core/1.0", IsNullable=false)]
    public partial class FeatureType : Alrinor.Sprout.Data.Gml.V321.AbstractFeatureType
    {
        
        private FeatureTypeSpatialRepresentation[] spatialRepresentationField;
        
        private FeatureTypeLinearlyReferencedLocation[] linearlyReferencedLocationField;
        
        private PropertySetPropertyType[] propertySetField;
        
        private PropertyPropertyType[] propertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("spatialRepresentation", Order=0)]
        public FeatureTypeSpatialRepresentation[] spatialRepresentation
        {
            get
            {
                return this.spatialRepresentationField;
            }
            set
            {
                this.spatialRepresentationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("linearlyReferencedLocation", Order=1)]
        public FeatureTypeLinearlyReferencedLocation[] linearlyReferencedLocation
        {
            get
            {
                return this.linearlyReferencedLocationField;
            }
            set
            {
                this.linearlyReferencedLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("propertySet", Order=2)]
        public PropertySetPropertyType[] propertySet
        {
            get
            {
                return this.propertySetField;
            }
            set
            {
                this.propertySetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("property", Order=3)]
        public PropertyPropertyType[] property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }
    }
}
