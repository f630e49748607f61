using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public class HexagonLandXML
    {
        private HexagonLandXMLCoordinateSystem coordinateSystemField;
        private HexagonLandXMLPoint[] pointField;
        private HexagonLandXMLSurvey[] surveyField;
        private HexagonLandXMLPlanFeature[] planFeatureField;
        private HexagonLandXMLParcel[] parcelField;
        private HexagonLandXMLAlignments[] alignmentsField;

        /// <remarks/>
        public HexagonLandXML()
        {
            this.coordinateSystemField = new HexagonLandXMLCoordinateSystem();
        }

        /// <remarks/>
        public HexagonLandXMLCoordinateSystem CoordinateSystem
        {
            get
            {
                return this.coordinateSystemField;
            }
            set
            {
                this.coordinateSystemField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("Point")]
        public HexagonLandXMLPoint[] Point
        {
            get
            {
                return this.pointField;
            }
            set
            {
                this.pointField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("Survey")]
        public HexagonLandXMLSurvey[] Survey
        {
            get
            {
                return this.surveyField;
            }
            set
            {
                this.surveyField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("PlanFeature")]
        public HexagonLandXMLPlanFeature[] PlanFeature
        {
            get
            {
                return this.planFeatureField;
            }
            set
            {
                this.planFeatureField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("Parcel")]
        public HexagonLandXMLParcel[] Parcel
        {
            get
            {
                return this.parcelField;
            }
            set
            {
                this.parcelField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("Alignments")]
        public HexagonLandXMLAlignments[] Alignments
        {
            get
            {
                return this.alignmentsField;
            }
            set
            {
                this.alignmentsField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystem
    {
        private HexagonLandXMLCoordinateSystemEllipsoid ellipsoidField;
        private HexagonLandXMLCoordinateSystemDatumTransformation datumTransformationField;
        private HexagonLandXMLCoordinateSystemProjection projectionField;
        private HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformationField;
        private HexagonLandXMLCoordinateSystemGeoidModel geoidModelField;
        private HexagonLandXMLCoordinateSystemCsCsModel csCsModelField;
        private string nameField;
        private CoordinateSystemType? typeField;
        private ResidualDistrKindType residualDistributionKindField;

        /// <remarks/>
        public HexagonLandXMLCoordinateSystem()
        {
            this.ellipsoidField = new HexagonLandXMLCoordinateSystemEllipsoid();
            this.datumTransformationField = new HexagonLandXMLCoordinateSystemDatumTransformation();
            this.projectionField = new HexagonLandXMLCoordinateSystemProjection();
            this.projectedTransformationField = new HexagonLandXMLCoordinateSystemProjectedTransformation();
            this.geoidModelField = new HexagonLandXMLCoordinateSystemGeoidModel();
            this.csCsModelField = new HexagonLandXMLCoordinateSystemCsCsModel();
            this.residualDistributionKindField = ResidualDistrKindType.nodistribution;
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public CoordinateSystemType type
        {
            get
            {
                if ((this.typeField.HasValue == false))
                {
                    return CoordinateSystemType.Item1step;
                }
                return this.typeField.Value;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return this.typeField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.typeField = default(CoordinateSystemType?);
                }
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(ResidualDistrKindType.nodistribution)]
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
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemEllipsoid
    {
        private string nameField;
        private double semiMajorAxisField;
        private double reciprocFlatteningField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double SemiMajorAxis
        {
            get
            {
                return this.semiMajorAxisField;
            }
            set
            {
                this.semiMajorAxisField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute("reciprocFlattening")]
        public double ReciprocFlattening
        {
            get
            {
                return this.reciprocFlatteningField;
            }
            set
            {
                this.reciprocFlatteningField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemDatumTransformation
    {
        private string nameField;

        private HexagonLandXMLCoordinateSystemDatumTransformationParameter[] parameterField;

        private double? toWGS84ScaleField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlElementAttribute("Parameter")]
        public HexagonLandXMLCoordinateSystemDatumTransformationParameter[] Parameter
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double ToWGS84Scale
        {
            get
            {
                if ((this.toWGS84ScaleField.HasValue == false))
                {
                    return 1D;
                }
                return this.toWGS84ScaleField.Value;
            }
            set
            {
                this.toWGS84ScaleField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ToWGS84ScaleSpecified
        {
            get
            {
                return this.toWGS84ScaleField.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this.toWGS84ScaleField = default(double?);
                }
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemDatumTransformationParameter
    {
        private string nameField;
        private double valueField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlTextAttribute()]
        public double Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemProjection
    {
        private string nameField;

        private HexagonLandXMLCoordinateSystemProjectionParameter[] parameterField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlElementAttribute("Parameter")]
        public HexagonLandXMLCoordinateSystemProjectionParameter[] Parameter
        {
            get
            {
                return this.parameterField;
            }
            set
            {
                this.parameterField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemProjectionParameter
    {
        private string nameField;

        private double valueField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlTextAttribute()]
        public double Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemProjectedTransformation
    {
        private string nameField;

        private double scaleField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double scale
        {
            get
            {
                return this.scaleField;
            }
            set
            {
                this.scaleField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemGeoidModel
    {
        private string nameField;

        private string versionField;

        private byte[] valueField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [XmlTextAttribute(DataType = "hexBinary")]
        public byte[] Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public partial class HexagonLandXMLCoordinateSystemCsCsModel
    {

        private string nameField;

        private byte[] valueField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlTextAttribute(DataType = "hexBinary")]
        public byte[] Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public class StationResultsType
    {
        private string stdDevNorthField;
        private string stdDevEastField;
        private string stdDevHgtField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string stdDevNorth
        {
            get
            {
                return this.stdDevNorthField;
            }
            set
            {
                this.stdDevNorthField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string stdDevEast
        {
            get
            {
                return this.stdDevEastField;
            }
            set
            {
                this.stdDevEastField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string stdDevHgt
        {
            get
            {
                return this.stdDevHgtField;
            }
            set
            {
                this.stdDevHgtField = value;
            }
        }
    }
}
