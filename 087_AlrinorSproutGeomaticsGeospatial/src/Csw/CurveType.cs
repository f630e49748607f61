using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class CompositeCurveType : AbstractCurveType
{
	private CurvePropertyType[] curveMemberField;

	[XmlElement("curveMember")]
	public CurvePropertyType[] curveMember
	{
		get
		{
			return curveMemberField;
		}
		set
		{
			curveMemberField = value;
		}
	}

	public CompositeCurveType()
	{
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class LineStringType : AbstractCurveType
{
	private object[] itemsField;

	private ItemsChoiceType1[] itemsElementNameField;

	[XmlElement("pointRep", typeof(PointPropertyType))]
	[XmlElement("pos", typeof(DirectPositionType))]
	[XmlElement("coord", typeof(CoordType))]
	[XmlElement("pointProperty", typeof(PointPropertyType))]
	[XmlElement("coordinates", typeof(CoordinatesType))]
	[XmlChoiceIdentifier("ItemsElementName")]
	[XmlElement("posList", typeof(DirectPositionListType))]
	public object[] Items
	{
		get
		{
			return itemsField;
		}
		set
		{
			itemsField = value;
		}
	}

	[XmlElement("ItemsElementName")]
	[XmlIgnore]
	public ItemsChoiceType1[] ItemsElementName
	{
		get
		{
			return itemsElementNameField;
		}
		set
		{
			itemsElementNameField = value;
		}
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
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

	[XmlElement("pos", typeof(DirectPositionType))]
	[XmlElement("pointRep", typeof(PointPropertyType))]
	[XmlElement("coordinates", typeof(CoordinatesType))]
	[XmlElement("pointProperty", typeof(PointPropertyType))]
	[XmlElement("posList", typeof(DirectPositionListType))]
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

	[XmlIgnore]
	public ItemChoiceType1 ItemElementName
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

	public LengthType radius
	{
		get
		{
			return radiusField;
		}
		set
		{
			radiusField = value;
		}
	}

	public AngleType startAngle
	{
		get
		{
			return startAngleField;
		}
		set
		{
			startAngleField = value;
		}
	}

	public AngleType endAngle
	{
		get
		{
			return endAngleField;
		}
		set
		{
			endAngleField = value;
		}
	}

	[XmlAttribute]
	public CurveInterpolationType interpolation
	{
		get
		{
			return interpolationField;
		}
		set
		{
			interpolationField = value;
		}
	}

	[XmlIgnore]
	public bool interpolationSpecified
	{
		get
		{
			return interpolationFieldSpecified;
		}
		set
		{
			interpolationFieldSpecified = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string numArc
	{
		get
		{
			return numArcField;
		}
		set
		{
			numArcField = value;
		}
	}

	public ArcByCenterPointType()
	{
		interpolationField = CurveInterpolationType.circularArcCenterPointWithRadius;
		numArcField = "1";
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class CircleByCenterPointType : ArcByCenterPointType
{
	public CircleByCenterPointType()
	{
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlInclude(typeof(ArcByBulgeType))]
public class ArcStringByBulgeType : AbstractCurveSegmentType
{
	private object[] itemsField;

	private ItemsChoiceType4[] itemsElementNameField;

	private double[] bulgeField;

	private VectorType[] normalField;

	private CurveInterpolationType interpolationField;

	private bool interpolationFieldSpecified;

	private string numArcField;

	[XmlElement("pointRep", typeof(PointPropertyType))]
	[XmlChoiceIdentifier("ItemsElementName")]
	[XmlElement("pointProperty", typeof(PointPropertyType))]
	[XmlElement("pos", typeof(DirectPositionType))]
	[XmlElement("coordinates", typeof(CoordinatesType))]
	[XmlElement("posList", typeof(DirectPositionListType))]
	public object[] Items
	{
		get
		{
			return itemsField;
		}
		set
		{
			itemsField = value;
		}
	}

	[XmlIgnore]
	[XmlElement("ItemsElementName")]
	public ItemsChoiceType4[] ItemsElementName
	{
		get
		{
			return itemsElementNameField;
		}
		set
		{
			itemsElementNameField = value;
		}
	}

	[XmlElement("bulge")]
	public double[] bulge
	{
		get
		{
			return bulgeField;
		}
		set
		{
			bulgeField = value;
		}
	}

	[XmlElement("normal")]
	public VectorType[] normal
	{
		get
		{
			return normalField;
		}
		set
		{
			normalField = value;
		}
	}

	[XmlAttribute]
	public CurveInterpolationType interpolation
	{
		get
		{
			return interpolationField;
		}
		set
		{
			interpolationField = value;
		}
	}

	[XmlIgnore]
	public bool interpolationSpecified
	{
		get
		{
			return interpolationFieldSpecified;
		}
		set
		{
			interpolationFieldSpecified = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string numArc
	{
		get
		{
			return numArcField;
		}
		set
		{
			numArcField = value;
		}
	}

	public ArcStringByBulgeType()
	{
		interpolationField = CurveInterpolationType.circularArc2PointWithBulge;
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class ArcByBulgeType : ArcStringByBulgeType
{
	public ArcByBulgeType()
	{
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlInclude(typeof(ArcType))]
[XmlInclude(typeof(CircleType))]
public class ArcStringType : AbstractCurveSegmentType
{
	private object[] itemsField;

	private ItemsChoiceType3[] itemsElementNameField;

	private CurveInterpolationType interpolationField;

	private bool interpolationFieldSpecified;

	private string numArcField;

	[XmlChoiceIdentifier("ItemsElementName")]
	[XmlElement("pointRep", typeof(PointPropertyType))]
	[XmlElement("posList", typeof(DirectPositionListType))]
	[XmlElement("pointProperty", typeof(PointPropertyType))]
	[XmlElement("pos", typeof(DirectPositionType))]
	[XmlElement("coordinates", typeof(CoordinatesType))]
	public object[] Items
	{
		get
		{
			return itemsField;
		}
		set
		{
			itemsField = value;
		}
	}

	[XmlElement("ItemsElementName")]
	[XmlIgnore]
	public ItemsChoiceType3[] ItemsElementName
	{
		get
		{
			return itemsElementNameField;
		}
		set
		{
			itemsElementNameField = value;
		}
	}

	[XmlAttribute]
	public CurveInterpolationType interpolation
	{
		get
		{
			return interpolationField;
		}
		set
		{
			interpolationField = value;
		}
	}

	[XmlIgnore]
	public bool interpolationSpecified
	{
		get
		{
			return interpolationFieldSpecified;
		}
		set
		{
			interpolationFieldSpecified = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string numArc
	{
		get
		{
			return numArcField;
		}
		set
		{
			numArcField = value;
		}
	}

	public ArcStringType()
	{
		interpolationField = CurveInterpolationType.circularArc3Points;
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlInclude(typeof(CircleType))]
public class ArcType : ArcStringType
{
	public ArcType()
	{
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class CircleType : ArcType
{
	public CircleType()
	{
	}
}
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2102.0")]
[XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/gml")]
public class TinTypeControlPoint
{
	private object itemField;

	[XmlElement("pos", typeof(DirectPositionType))]
	[XmlElement("pointProperty", typeof(PointPropertyType))]
	[XmlElement("posList", typeof(DirectPositionListType))]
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
}
