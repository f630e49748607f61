using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110;

[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[DesignerCategory("code")]
public class GraphStyleType : BaseStyleDescriptorType
{
	private bool planarField;

	private bool planarFieldSpecified;

	private bool directedField;

	private bool directedFieldSpecified;

	private bool gridField;

	private bool gridFieldSpecified;

	private double minDistanceField;

	private bool minDistanceFieldSpecified;

	private double minAngleField;

	private bool minAngleFieldSpecified;

	private GraphTypeType graphTypeField;

	private bool graphTypeFieldSpecified;

	private DrawingTypeType drawingTypeField;

	private bool drawingTypeFieldSpecified;

	private LineTypeType lineTypeField;

	private bool lineTypeFieldSpecified;

	private AesheticCriteriaType[] aestheticCriteriaField;

	[XmlElement(Order = 0)]
	public bool planar
	{
		get
		{
			return planarField;
		}
		set
		{
			planarField = value;
		}
	}

	[XmlIgnore]
	public bool planarSpecified
	{
		get
		{
			return planarFieldSpecified;
		}
		set
		{
			planarFieldSpecified = value;
		}
	}

	[XmlElement(Order = 1)]
	public bool directed
	{
		get
		{
			return directedField;
		}
		set
		{
			directedField = value;
		}
	}

	[XmlIgnore]
	public bool directedSpecified
	{
		get
		{
			return directedFieldSpecified;
		}
		set
		{
			directedFieldSpecified = value;
		}
	}

	[XmlElement(Order = 2)]
	public bool grid
	{
		get
		{
			return gridField;
		}
		set
		{
			gridField = value;
		}
	}

	[XmlIgnore]
	public bool gridSpecified
	{
		get
		{
			return gridFieldSpecified;
		}
		set
		{
			gridFieldSpecified = value;
		}
	}

	[XmlElement(Order = 3)]
	public double minDistance
	{
		get
		{
			return minDistanceField;
		}
		set
		{
			minDistanceField = value;
		}
	}

	[XmlIgnore]
	public bool minDistanceSpecified
	{
		get
		{
			return minDistanceFieldSpecified;
		}
		set
		{
			minDistanceFieldSpecified = value;
		}
	}

	[XmlElement(Order = 4)]
	public double minAngle
	{
		get
		{
			return minAngleField;
		}
		set
		{
			minAngleField = value;
		}
	}

	[XmlIgnore]
	public bool minAngleSpecified
	{
		get
		{
			return minAngleFieldSpecified;
		}
		set
		{
			minAngleFieldSpecified = value;
		}
	}

	[XmlElement(Order = 5)]
	public GraphTypeType graphType
	{
		get
		{
			return graphTypeField;
		}
		set
		{
			graphTypeField = value;
		}
	}

	[XmlIgnore]
	public bool graphTypeSpecified
	{
		get
		{
			return graphTypeFieldSpecified;
		}
		set
		{
			graphTypeFieldSpecified = value;
		}
	}

	[XmlElement(Order = 6)]
	public DrawingTypeType drawingType
	{
		get
		{
			return drawingTypeField;
		}
		set
		{
			drawingTypeField = value;
		}
	}

	[XmlIgnore]
	public bool drawingTypeSpecified
	{
		get
		{
			return drawingTypeFieldSpecified;
		}
		set
		{
			drawingTypeFieldSpecified = value;
		}
	}

	[XmlElement(Order = 7)]
	public LineTypeType lineType
	{
		get
		{
			return lineTypeField;
		}
		set
		{
			lineTypeField = value;
		}
	}

	[XmlIgnore]
	public bool lineTypeSpecified
	{
		get
		{
			return lineTypeFieldSpecified;
		}
		set
		{
			lineTypeFieldSpecified = value;
		}
	}

	[XmlElement("aestheticCriteria", Order = 8)]
	public AesheticCriteriaType[] aestheticCriteria
	{
		get
		{
			return aestheticCriteriaField;
		}
		set
		{
			aestheticCriteriaField = value;
		}
	}

	public bool aestheticCriteriaSpecified => aestheticCriteriaField != null;

	public GraphStyleType()
	{
	}
}
