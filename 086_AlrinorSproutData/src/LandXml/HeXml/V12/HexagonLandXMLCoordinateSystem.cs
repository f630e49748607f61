using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class HexagonLandXMLCoordinateSystem {
        
        private HexagonLandXMLCoordinateSystemEllipsoid ellipsoidField;
        
        private HexagonLandXMLCoordinateSystemDatumTransformation datumTransformationField;
        
        private HexagonLandXMLCoordinateSystemProjection projectionField;
        
        private HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformationField;
        
        private HexagonLandXMLCoordinateSystemGeoidModel geoidModelField;
        
        private HexagonLandXMLCoordinateSystemCsCsModel csCsModelField;
        
        private string nameField;
        
        private System.Nullable<CoordinateSystemType> typeField;
        
        private ResidualDistrKindType residualDistributionKindField;
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystemEllipsoid Ellipsoid {
            get {
                return this.ellipsoidField;
            }
            set {
                this.ellipsoidField = value;
            }
        }
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystemDatumTransformation DatumTransformation {
            get {
                return this.datumTransformationField;
            }
            set {
                this.datumTransformationField = value;
            }
        }
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystemProjection Projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystemProjectedTransformation ProjectedTransformation {
            get {
                return this.projectedTransformationField;
            }
            set {
                this.projectedTransformationField = value;
            }
        }
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystemGeoidModel GeoidModel {
            get {
                return this.geoidModelField;
            }
            set {
                this.geoidModelField = value;
            }
        }
        
        /// <remarks/>
        public HexagonLandXMLCoordinateSystemCsCsModel CsCsModel {
            get {
                return this.csCsModelField;
            }
            set {
                this.csCsModelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateSystemType type {
            get {
                // PATCHED: default value when not specified by xml
                return (this.typeField.HasValue) ? this.typeField.Value : CoordinateSystemType.Item1step;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.typeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(ResidualDistrKindType.nodistribution)]
        public ResidualDistrKindType residualDistributionKind {
            get {
                return this.residualDistributionKindField;
            }
            set {
                this.residualDistributionKindField = value;
            }
        }
    }
}
