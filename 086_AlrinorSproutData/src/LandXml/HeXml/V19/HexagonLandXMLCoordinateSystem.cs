using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class HexagonLandXMLCoordinateSystem {
        
        private HexagonLandXMLCoordinateSystemEllipsoid ellipsoidField;
        
        private HexagonLandXMLCoordinateSystemDatumTransformation datumTransformationField;
        
        private HexagonLandXMLCoordinateSystemProjection projectionField;
        
        private HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformationField;
        
        private HexagonLandXMLCoordinateSystemGeoidModel geoidModelField;
        
        private HexagonLandXMLCoordinateSystemCsCsModel csCsModelField;
        
        private string nameField;
        
        private CoordinateSystemType typeField;
        
        private bool typeFieldSpecified;
        
        private ResidualDistrKindType residualDistributionKindField;
        
        public HexagonLandXMLCoordinateSystem() {
            this.residualDistributionKindField = ResidualDistrKindType.nodistribution;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLCoordinateSystemEllipsoid Ellipsoid {
            get {
                return this.ellipsoidField;
            }
            set {
                this.ellipsoidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLCoordinateSystemDatumTransformation DatumTransformation {
            get {
                return this.datumTransformationField;
            }
            set {
                this.datumTransformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLCoordinateSystemProjection Projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HexagonLandXMLCoordinateSystemProjectedTransformation ProjectedTransformation {
            get {
                return this.projectedTransformationField;
            }
            set {
                this.projectedTransformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HexagonLandXMLCoordinateSystemGeoidModel GeoidModel {
            get {
                return this.geoidModelField;
            }
            set {
                this.geoidModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public HexagonLandXMLCoordinateSystemCsCsModel CsCsModel {
            get {
                return this.csCsModelField;
            }
            set {
                this.csCsModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordinateSystemType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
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
