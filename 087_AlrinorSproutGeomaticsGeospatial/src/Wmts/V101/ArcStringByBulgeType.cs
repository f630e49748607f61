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
    [XmlInclude(typeof(ArcByBulgeType))]
    public class ArcStringByBulgeType : AbstractCurveSegmentType
    {
        private object[] itemsField;

        private ItemsChoiceType5[] itemsElementNameField;

        private double[] bulgeField;

        private VectorType[] normalField;

        private CurveInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        private string numArcField;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcStringByBulgeType"/> class.
        /// </summary>
        public ArcStringByBulgeType()
        {
            interpolationField = CurveInterpolationType.circularArc2PointWithBulge;
        }

        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [XmlIgnore()]
        [XmlElement("ItemsElementName", Order = 1)]
        public ItemsChoiceType5[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        [XmlElement("bulge", Order = 2)]
        public double[] bulge
        {
            get
            {
                return this.bulgeField;
            }
            set
            {
                this.bulgeField = value;
            }
        }

        [XmlElement("normal", Order = 3)]
        public VectorType[] normal
        {
            get
            {
                return this.normalField;
            }
            set
            {
                this.normalField = value;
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
