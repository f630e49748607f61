using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    public class HexagonLandXMLCoordinateSystem {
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

        [XmlElement(Order=0)]
        public HexagonLandXMLCoordinateSystemEllipsoid Ellipsoid {
            get {
                return this.ellipsoidField;
            }
            set {
                this.ellipsoidField = value;
            }
        }

        [XmlElement(Order=1)]
        public HexagonLandXMLCoordinateSystemDatumTransformation DatumTransformation {
            get {
                return this.datumTransformationField;
            }
            set {
                this.datumTransformationField = value;
            }
        }

        [XmlElement(Order=2)]
        public HexagonLandXMLCoordinateSystemProjection Projection {
            get {
                return this.projectionField;
            }
            set {
                this.projectionField = value;
            }
        }

        [XmlElement(Order=3)]
        public HexagonLandXMLCoordinateSystemProjectedTransformation ProjectedTransformation {
            get {
                return this.projectedTransformationField;
            }
            set {
                this.projectedTransformationField = value;
            }
        }

        [XmlElement(Order=4)]
        public HexagonLandXMLCoordinateSystemGeoidModel GeoidModel {
            get {
                return this.geoidModelField;
            }
            set {
                this.geoidModelField = value;
            }
        }

        [XmlElement(Order=5)]
        public HexagonLandXMLCoordinateSystemCsCsModel CsCsModel {
            get {
                return this.csCsModelField;
            }
            set {
                this.csCsModelField = value;
            }
        }

        [XmlAttribute]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [XmlAttribute]
        public CoordinateSystemType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [XmlIgnore]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }

        [XmlAttribute]
        [DefaultValue(ResidualDistrKindType.nodistribution)]
        public ResidualDistrKindType residualDistributionKind {
            get {
                return this.residualDistributionKindField;
            }
            set {
                this.residualDistributionKindField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kindSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double kind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Datum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VerticalDatumTransformation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HorizontalDatumTransformation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Item", Order=6)]
        public HexagonLandXMLCoordinateSystemProjectedTransformation Item { get; set; }
    }

    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    public class HexagonLandXMLCoordinateSystemEllipsoid {
        private string nameField;

        private double semiMajorAxisField;

        private double reciprocFlatteningField;

        [XmlAttribute]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [XmlAttribute("semiMajorAxis")]
        public double SemiMajorAxis {
            get {
                return this.semiMajorAxisField;
            }
            set {
                this.semiMajorAxisField = value;
            }
        }

        [XmlAttribute("reciprocFlattening")]
        public double ReciprocFlattening {
            get {
                return this.reciprocFlatteningField;
            }
            set {
                this.reciprocFlatteningField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string flattening { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inverseFlattening { get; set; }
    }
}
