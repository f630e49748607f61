using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlInclude(typeof(CircleByCenterPointType))]
    public class ArcByCenterPointType : AbstractCurveSegmentType
    {
        private object itemField;

        private ItemChoiceType1 itemElementNameField;

        private LengthType radiusField;

        private AngleType startAngleField;

        private AngleType endAngleField;

        private CurveInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        private string numArcField;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcByCenterPointType"/> class.
        /// </summary>
        public ArcByCenterPointType()
        {
            interpolationField = CurveInterpolationType.circularArcCenterPointWithRadius;
            numArcField = ("" + 11944);
        }

        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlElement(Order = 1)]
        [XmlIgnore()]
        public ItemChoiceType1 ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }

        [XmlElement(Order = 2)]
        public LengthType radius
        {
            get
            {
                return this.radiusField;
            }
            set
            {
                this.radiusField = value;
            }
        }

        [XmlElement(Order = 3)]
        public AngleType startAngle
        {
            get
            {
                return this.startAngleField;
            }
            set
            {
                this.startAngleField = value;
            }
        }

        [XmlElement(Order = 4)]
        public AngleType endAngle
        {
            get
            {
                return this.endAngleField;
            }
            set
            {
                this.endAngleField = value;
            }
        }

        [XmlAttribute()]
        public CurveInterpolationType interpolation
        {
            get
            {
                return this.interpolationField;
            }
            set
            {
                this.interpolationField = value;
            }
        }

        [XmlIgnore()]
        public bool interpolationSpecified
        {
            get
            {
                return this.interpolationFieldSpecified;
            }
            set
            {
                this.interpolationFieldSpecified = value;
            }
        }

        [XmlAttribute(DataType = "integer")]
        public string numArc
        {
            get
            {
                return this.numArcField;
            }
            set
            {
                this.numArcField = value;
            }
        }
    }
}
