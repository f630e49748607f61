using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/ogc")]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class FilterType
{
    private object[] itemsField;

    private ItemsChoiceType12[] itemsElementNameField;

    [XmlElement("And", typeof(BinaryLogicOpType))]
    [XmlElement("BBOX", typeof(BBOXType))]
    [XmlElement("Beyond", typeof(DistanceBufferType))]
    [XmlElement("Contains", typeof(BinarySpatialOpType))]
    [XmlElement("Crosses", typeof(BinarySpatialOpType))]
    [XmlElement("DWithin", typeof(DistanceBufferType))]
    [XmlElement("Disjoint", typeof(BinarySpatialOpType))]
    [XmlElement("Equals", typeof(BinarySpatialOpType))]
    [XmlElement("FeatureId", typeof(FeatureIdType))]
    [XmlElement("GmlObjectId", typeof(GmlObjectIdType))]
    [XmlElement("Intersects", typeof(BinarySpatialOpType))]
    [XmlElement("Not", typeof(UnaryLogicOpType))]
    [XmlElement("Or", typeof(BinaryLogicOpType))]
    [XmlElement("Overlaps", typeof(BinarySpatialOpType))]
    [XmlElement("PropertyIsBetween", typeof(PropertyIsBetweenType))]
    [XmlElement("PropertyIsEqualTo", typeof(BinaryComparisonOpType))]
    [XmlElement("PropertyIsGreaterThan", typeof(BinaryComparisonOpType))]
    [XmlElement("PropertyIsGreaterThanOrEqualTo", typeof(BinaryComparisonOpType))]
    [XmlElement("PropertyIsLessThan", typeof(BinaryComparisonOpType))]
    [XmlElement("PropertyIsLessThanOrEqualTo", typeof(BinaryComparisonOpType))]
    [XmlElement("PropertyIsLike", typeof(PropertyIsLikeType))]
    [XmlElement("PropertyIsNotEqualTo", typeof(BinaryComparisonOpType))]
    [XmlElement("PropertyIsNull", typeof(PropertyIsNullType))]
    [XmlElement("Touches", typeof(BinarySpatialOpType))]
    [XmlElement("Within", typeof(BinarySpatialOpType))]
    [XmlElement("_Id", typeof(AbstractIdType))]
    [XmlElement("comparisonOps", typeof(ComparisonOpsType))]
    [XmlElement("logicOps", typeof(LogicOpsType))]
    [XmlElement("spatialOps", typeof(SpatialOpsType))]
    [XmlChoiceIdentifier("ItemsElementName")]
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

    [XmlElement("ItemsElementName")]
    [XmlIgnore]
    public ItemsChoiceType12[] ItemsElementName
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
}
