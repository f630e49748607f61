using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlInclude(typeof(ArcType))]
    [XmlInclude(typeof(CircleType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ArcStringType : AbstractCurveSegmentType
    {

        private object[] itemsField;

        private ItemsChoiceType4[] itemsElementNameField;

        private CurveInterpolationType interpolationField;

        private bool interpolationFieldSpecified;

        private string numArcField;

        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("posList", typeof(DirectPositionListType), Order = 0)]
        [XmlElement("pointRep", typeof(PointPropertyType), Order = 0)]
        [XmlElement("coordinates", typeof(CoordinatesType), Order = 0)]
        [XmlElement("pos", typeof(DirectPositionType), Order = 0)]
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
        public ItemsChoiceType4[] ItemsElementName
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
