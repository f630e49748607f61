using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[DesignerCategory("code")]
	public class UnaryLogicOpType : LogicOpsType
	{

		private object itemField;

		private ItemChoiceType4 itemElementNameField;

		/// <remarks />
		[XmlElement("Not", typeof(UnaryLogicOpType))]
		[XmlElement("comparisonOps", typeof(ComparisonOpsType))]
		[XmlElement("PropertyIsLessThan", typeof(BinaryComparisonOpType))]
		[XmlElement("PropertyIsGreaterThanOrEqualTo", typeof(BinaryComparisonOpType))]
		[XmlElement("PropertyIsEqualTo", typeof(BinaryComparisonOpType))]
		[XmlElement("PropertyIsLike", typeof(PropertyIsLikeType))]
		[XmlElement("PropertyIsLessThanOrEqualTo", typeof(BinaryComparisonOpType))]
		[XmlElement("And", typeof(BinaryLogicOpType))]
		[XmlElement("PropertyIsGreaterThan", typeof(BinaryComparisonOpType))]
		[XmlElement("PropertyIsNotEqualTo", typeof(BinaryComparisonOpType))]
		[XmlElement("Function", typeof(FunctionType))]
		[XmlElement("PropertyIsNull", typeof(PropertyIsNullType))]
		[XmlElement("Or", typeof(BinaryLogicOpType))]
		[XmlElement("Disjoint", typeof(BinarySpatialOpType))]
		[XmlElement("DWithin", typeof(DistanceBufferType))]
		[XmlElement("spatialOps", typeof(SpatialOpsType))]
		[XmlElement("Contains", typeof(BinarySpatialOpType))]
		[XmlElement("Equals", typeof(BinarySpatialOpType))]
		[XmlElement("Intersects", typeof(BinarySpatialOpType))]
		[XmlElement("PropertyIsBetween", typeof(PropertyIsBetweenType))]
		[XmlElement("Beyond", typeof(DistanceBufferType))]
		[XmlElement("Crosses", typeof(BinarySpatialOpType))]
		[XmlElement("BBOX", typeof(BBOXType))]
		[XmlElement("Overlaps", typeof(BinarySpatialOpType))]
		[XmlElement("Within", typeof(BinarySpatialOpType))]
		[XmlElement("Touches", typeof(BinarySpatialOpType))]
		[XmlElement("logicOps", typeof(LogicOpsType))]
		[XmlChoiceIdentifier("ItemElementName")]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public ItemChoiceType4 ItemElementName
		{
			get
			{
				return itemElementNameField;
			}
			set
			{
				itemElementNameField = value;
			}
		}
	}
}
