using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    public class HexagonLandXMLCoordinateSystem
    {
        private HexagonLandXMLCoordinateSystemEllipsoid ellipsoidField = null;

        private HexagonLandXMLCoordinateSystemDatumTransformation datumTransformationField = null;

        private HexagonLandXMLCoordinateSystemProjection projectionField = null;

        private HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformationField = null;

        private HexagonLandXMLCoordinateSystemGeoidModel geoidModelField = null;

        private HexagonLandXMLCoordinateSystemCsCsModel csCsModelField = null;

        private string nameField;

        private CoordinateSystemType typeField;

        private bool typeFieldSpecified;

        private ResidualDistrKindType residualDistributionKindField;

        public HexagonLandXMLCoordinateSystem()
		{
			this.residualDistributionKindField = ResidualDistrKindType.nodistribution;
		}

		[XmlElement(Order = 0)]
		public HexagonLandXMLCoordinateSystemEllipsoid Ellipsoid
		{
			get
			{
				return this.ellipsoidField;
			}
			set
			{
				this.ellipsoidField = value;
			}
		}

		[XmlElement(Order = 1)]
		public HexagonLandXMLCoordinateSystemDatumTransformation DatumTransformation
		{
			get
			{
				return this.datumTransformationField;
			}
			set
			{
				this.datumTransformationField = value;
			}
		}

		[XmlElement(Order = 2)]
		public HexagonLandXMLCoordinateSystemProjection Projection
		{
			get
			{
				return this.projectionField;
			}
			set
			{
				this.projectionField = value;
			}
		}

		[XmlElement(Order = 3)]
		public HexagonLandXMLCoordinateSystemProjectedTransformation ProjectedTransformation
		{
			get
			{
				return this.projectedTransformationField;
			}
			set
			{
				this.projectedTransformationField = value;
			}
		}

		[XmlElement(Order = 4)]
		public HexagonLandXMLCoordinateSystemGeoidModel GeoidModel
		{
			get
			{
				return this.geoidModelField;
			}
			set
			{
				this.geoidModelField = value;
			}
		}

		[XmlElement(Order = 5)]
		public HexagonLandXMLCoordinateSystemCsCsModel CsCsModel
		{
			get
			{
				return this.csCsModelField;
			}
			set
			{
				this.csCsModelField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[XmlAttribute]
		public CoordinateSystemType type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}

		[XmlIgnore]
		public bool typeSpecified
		{
			get
			{
				return this.typeFieldSpecified;
			}
			set
			{
				this.typeFieldSpecified = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(ResidualDistrKindType.nodistribution)]
		public ResidualDistrKindType residualDistributionKind
		{
			get
			{
				return this.residualDistributionKindField;
			}
			set
			{
				this.residualDistributionKindField = value;
			}
		}

        private bool baseRefPlaneField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BaseRefPlane {
            get {
                return this.baseRefPlaneField;
            }
            set {
                this.baseRefPlaneField = value;
            }
        }

        private string unitsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
	}
}
