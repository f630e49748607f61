using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;

[XmlType(AnonymousType = true, Namespace = "http://schemas.vendor.example/AlrinorXml/1.0")]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.0.30319.34234")]
[Serializable]
public class AlrinorXmlJobTpsStation
{
	private string pointIdField;

	private double eastingField;

	private bool eastingFieldSpecified;

	private double northingField;

	private bool northingFieldSpecified;

	private double heightOrthoField;

	private bool heightOrthoFieldSpecified;

	private System.DateTime dateField;

	private bool dateFieldSpecified;

	private System.DateTime timeField;

	private bool timeFieldSpecified;

	private double instrumentHeightField;

	private bool instrumentHeightFieldSpecified;

	private double orientationInstrumentField;

	private bool orientationInstrumentFieldSpecified;

	private double orientationCorrectionToPrevField;

	private bool orientationCorrectionToPrevFieldSpecified;

	private double centringPositionAccuracyField;

	private bool centringPositionAccuracyFieldSpecified;

	private double instrumentHeightAccuracyField;

	private bool instrumentHeightAccuracyFieldSpecified;

	private string remark1Field;

	private bool remark1FieldSpecified;

	private string remark2Field;

	private bool remark2FieldSpecified;

	private string remark3Field;

	private bool remark3FieldSpecified;

	private string remark4Field;

	private bool remark4FieldSpecified;

	private string remark5Field;

	private bool remark5FieldSpecified;

	private string remark6Field;

	private bool remark6FieldSpecified;

	private string remark7Field;

	private bool remark7FieldSpecified;

	private string remark8Field;

	private bool remark8FieldSpecified;

	private string remark9Field;

	private bool remark9FieldSpecified;

	[XmlAttribute]
	public string PointId
	{
		get
		{
			return pointIdField;
		}
		set
		{
			pointIdField = value;
		}
	}

	[XmlAttribute]
	public double Easting
	{
		get
		{
			return eastingField;
		}
		set
		{
			eastingField = value;
		}
	}

	[XmlIgnore]
	public bool EastingSpecified
	{
		get
		{
			return eastingFieldSpecified;
		}
		set
		{
			eastingFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double Northing
	{
		get
		{
			return northingField;
		}
		set
		{
			northingField = value;
		}
	}

	[XmlIgnore]
	public bool NorthingSpecified
	{
		get
		{
			return northingFieldSpecified;
		}
		set
		{
			northingFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double HeightOrtho
	{
		get
		{
			return heightOrthoField;
		}
		set
		{
			heightOrthoField = value;
		}
	}

	[XmlIgnore]
	public bool HeightOrthoSpecified
	{
		get
		{
			return heightOrthoFieldSpecified;
		}
		set
		{
			heightOrthoFieldSpecified = value;
		}
	}

	[XmlAttribute(DataType = "date")]
	public System.DateTime Date
	{
		get
		{
			return dateField;
		}
		set
		{
			dateField = value;
		}
	}

	[XmlIgnore]
	public bool DateSpecified
	{
		get
		{
			return dateFieldSpecified;
		}
		set
		{
			dateFieldSpecified = value;
		}
	}

	[XmlAttribute(DataType = "time")]
	public System.DateTime Time
	{
		get
		{
			return timeField;
		}
		set
		{
			timeField = value;
		}
	}

	[XmlIgnore]
	public bool TimeSpecified
	{
		get
		{
			return timeFieldSpecified;
		}
		set
		{
			timeFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double InstrumentHeight
	{
		get
		{
			return instrumentHeightField;
		}
		set
		{
			instrumentHeightField = value;
		}
	}

	[XmlIgnore]
	public bool InstrumentHeightSpecified
	{
		get
		{
			return instrumentHeightFieldSpecified;
		}
		set
		{
			instrumentHeightFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double OrientationInstrument
	{
		get
		{
			return orientationInstrumentField;
		}
		set
		{
			orientationInstrumentField = value;
		}
	}

	[XmlIgnore]
	public bool OrientationInstrumentSpecified
	{
		get
		{
			return orientationInstrumentFieldSpecified;
		}
		set
		{
			orientationInstrumentFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double OrientationCorrectionToPrev
	{
		get
		{
			return orientationCorrectionToPrevField;
		}
		set
		{
			orientationCorrectionToPrevField = value;
		}
	}

	[XmlIgnore]
	public bool OrientationCorrectionToPrevSpecified
	{
		get
		{
			return orientationCorrectionToPrevFieldSpecified;
		}
		set
		{
			orientationCorrectionToPrevFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double CentringPositionAccuracy
	{
		get
		{
			return centringPositionAccuracyField;
		}
		set
		{
			centringPositionAccuracyField = value;
		}
	}

	[XmlIgnore]
	public bool CentringPositionAccuracySpecified
	{
		get
		{
			return centringPositionAccuracyFieldSpecified;
		}
		set
		{
			centringPositionAccuracyFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public double InstrumentHeightAccuracy
	{
		get
		{
			return instrumentHeightAccuracyField;
		}
		set
		{
			instrumentHeightAccuracyField = value;
		}
	}

	[XmlIgnore]
	public bool InstrumentHeightAccuracySpecified
	{
		get
		{
			return instrumentHeightAccuracyFieldSpecified;
		}
		set
		{
			instrumentHeightAccuracyFieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark1
	{
		get
		{
			return remark1Field;
		}
		set
		{
			remark1Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark1Specified
	{
		get
		{
			return remark1FieldSpecified;
		}
		set
		{
			remark1FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark2
	{
		get
		{
			return remark2Field;
		}
		set
		{
			remark2Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark2Specified
	{
		get
		{
			return remark2FieldSpecified;
		}
		set
		{
			remark2FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark3
	{
		get
		{
			return remark3Field;
		}
		set
		{
			remark3Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark3Specified
	{
		get
		{
			return remark3FieldSpecified;
		}
		set
		{
			remark3FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark4
	{
		get
		{
			return remark4Field;
		}
		set
		{
			remark4Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark4Specified
	{
		get
		{
			return remark4FieldSpecified;
		}
		set
		{
			remark4FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark5
	{
		get
		{
			return remark5Field;
		}
		set
		{
			remark5Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark5Specified
	{
		get
		{
			return remark5FieldSpecified;
		}
		set
		{
			remark5FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark6
	{
		get
		{
			return remark6Field;
		}
		set
		{
			remark6Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark6Specified
	{
		get
		{
			return remark6FieldSpecified;
		}
		set
		{
			remark6FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark7
	{
		get
		{
			return remark7Field;
		}
		set
		{
			remark7Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark7Specified
	{
		get
		{
			return remark7FieldSpecified;
		}
		set
		{
			remark7FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark8
	{
		get
		{
			return remark8Field;
		}
		set
		{
			remark8Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark8Specified
	{
		get
		{
			return remark8FieldSpecified;
		}
		set
		{
			remark8FieldSpecified = value;
		}
	}

	[XmlAttribute]
	public string Remark9
	{
		get
		{
			return remark9Field;
		}
		set
		{
			remark9Field = value;
		}
	}

	[XmlIgnore]
	public bool Remark9Specified
	{
		get
		{
			return remark9FieldSpecified;
		}
		set
		{
			remark9FieldSpecified = value;
		}
	}
}
