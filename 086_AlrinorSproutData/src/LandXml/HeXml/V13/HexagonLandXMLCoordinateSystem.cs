using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", AnonymousType=true)]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class HexagonLandXMLCoordinateSystem {
        
        private HexagonLandXMLCoordinateSystemEllipsoid ellipsoidField;
        
        private HexagonLandXMLCoordinateSystemDatumTransformation datumTransformationField;
        
        private HexagonLandXMLCoordinateSystemProjection projectionField;
        
        private HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformationField;
        
        private HexagonLandXMLCoordinateSystemGeoidModel geoidModelField;
        
        private HexagonLandXMLCoordinateSystemCsCsModel csCsModelField;
        
        private string nameField;
        
        private CoordinateSystemType? typeField;
        
        private ResidualDistrKindType residualDistributionKindField;
        
        public HexagonLandXMLCoordinateSystem() {
            this.datumTransformationField = new HexagonLandXMLCoordinateSystemDatumTransformation();
            this.geoidModelField = new HexagonLandXMLCoordinateSystemGeoidModel();
            this.csCsModelField = new HexagonLandXMLCoordinateSystemCsCsModel();
            this.projectionField = new HexagonLandXMLCoordinateSystemProjection();
            this.projectedTransformationField = new HexagonLandXMLCoordinateSystemProjectedTransformation();
            this.ellipsoidField = new HexagonLandXMLCoordinateSystemEllipsoid();
            this.residualDistributionKindField = ResidualDistrKindType.nodistribution;
        }

        public HexagonLandXMLCoordinateSystemEllipsoid Ellipsoid {
            get {
                return this.ellipsoidField;
            }
            set {
                this.ellipsoidField = value;
            }
        }

        public HexagonLandXMLCoordinateSystemDatumTransformation DatumTransformation {
            get {
                return this.datumTransformationField;
            }
            set {
                this.datumTransformationField = value;
            }
        }

        public HexagonLandXMLCoordinateSystemProjection Projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }

        public HexagonLandXMLCoordinateSystemProjectedTransformation ProjectedTransformation {
            get {
                return this.projectedTransformationField;
            }
            set {
                this.projectedTransformationField = value;
            }
        }

        public HexagonLandXMLCoordinateSystemGeoidModel GeoidModel {
            get {
                return this.geoidModelField;
            }
            set {
                this.geoidModelField = value;
            }
        }

        public HexagonLandXMLCoordinateSystemCsCsModel CsCsModel {
            get {
                return this.csCsModelField;
            }
            set {
                this.csCsModelField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [XmlAttributeAttribute()]
        public CoordinateSystemType type {
            get {
                if (this.typeField.HasValue) {
                    return this.typeField.Value;
                } else {
                    return CoordinateSystemType.Item1step;
                }
            }
            set {
                this.typeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeField.HasValue;
            }
            set {
                if (!value) {
                    this.typeField = null;
                }
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(ResidualDistrKindType.nodistribution)]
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
