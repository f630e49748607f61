using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17;

[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.0.30319.18408")]
[Serializable]
[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
public class HexagonLandXMLSurveyInstrumentSetupScan
{
	private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition scanDefinitionField;

	private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;

	private Scan3DTransformationType scan3DTransformationField;

	private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRef1Field;

	private string nameField;

	private string tpsCorrectionRefField;

	private string stateField;

	private long numberPointsField;

	private bool numberPointsFieldSpecified;

	private string boundingBoxField;

	private string descriptionField;

	private DateTime timeCreatedField;

	private bool timeCreatedFieldSpecified;

	private DateTime timeModifiedField;

	private bool timeModifiedFieldSpecified;

	private DateTime timeStartedField;

	private bool timeStartedFieldSpecified;

	private DateTime timeEndedField;

	private bool timeEndedFieldSpecified;

	private string panoramaImageField;

	private long maxSNRField;

	private bool maxSNRFieldSpecified;

	private long minSNRField;

	private bool minSNRFieldSpecified;

	private long maxIntensityField;

	private bool maxIntensityFieldSpecified;

	private long minIntensityField;

	private bool minIntensityFieldSpecified;

	private double maxDistanceField;

	private bool maxDistanceFieldSpecified;

	private double minDistanceField;

	private bool minDistanceFieldSpecified;

	private double maxEastingField;

	private bool maxEastingFieldSpecified;

	private double minEastingField;

	private bool minEastingFieldSpecified;

	private double maxNorthingField;

	private bool maxNorthingFieldSpecified;

	private double minNorthingField;

	private bool minNorthingFieldSpecified;

	private double maxElevationField;

	private bool maxElevationFieldSpecified;

	private double minElevationField;

	private bool minElevationFieldSpecified;

	/// <remarks />
	[XmlElement(Order = 0)]
	public HexagonLandXMLSurveyInstrumentSetupScanScanDefinition ScanDefinition
	{
		get
		{
			return scanDefinitionField;
		}
		set
		{
			scanDefinitionField = value;
		}
	}

	/// <remarks />
	[XmlElement(Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 1)]
	public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef
	{
		get
		{
			return docFileRefField;
		}
		set
		{
			docFileRefField = value;
		}
	}

	/// <remarks />
	[XmlElement(Order = 2)]
	public Scan3DTransformationType Scan3DTransformation
	{
		get
		{
			return scan3DTransformationField;
		}
		set
		{
			scan3DTransformationField = value;
		}
	}

	/// <remarks />
	[XmlElement("DocFileRef", Namespace = "http://www.landxml.org/schema/LandXML-1.2", Order = 3)]
	public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef1
	{
		get
		{
			return docFileRef1Field;
		}
		set
		{
			docFileRef1Field = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public string name
	{
		get
		{
			return nameField;
		}
		set
		{
			nameField = value;
		}
	}

	/// <remarks />
	[XmlAttribute(DataType = "integer")]
	public string tpsCorrectionRef
	{
		get
		{
			return tpsCorrectionRefField;
		}
		set
		{
			tpsCorrectionRefField = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public string State
	{
		get
		{
			return stateField;
		}
		set
		{
			stateField = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public long NumberPoints
	{
		get
		{
			return numberPointsField;
		}
		set
		{
			numberPointsField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool NumberPointsSpecified
	{
		get
		{
			return numberPointsFieldSpecified;
		}
		set
		{
			numberPointsFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public string BoundingBox
	{
		get
		{
			return boundingBoxField;
		}
		set
		{
			boundingBoxField = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public string description
	{
		get
		{
			return descriptionField;
		}
		set
		{
			descriptionField = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public DateTime TimeCreated
	{
		get
		{
			return timeCreatedField;
		}
		set
		{
			timeCreatedField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool TimeCreatedSpecified
	{
		get
		{
			return timeCreatedFieldSpecified;
		}
		set
		{
			timeCreatedFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public DateTime TimeModified
	{
		get
		{
			return timeModifiedField;
		}
		set
		{
			timeModifiedField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool TimeModifiedSpecified
	{
		get
		{
			return timeModifiedFieldSpecified;
		}
		set
		{
			timeModifiedFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public DateTime TimeStarted
	{
		get
		{
			return timeStartedField;
		}
		set
		{
			timeStartedField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool TimeStartedSpecified
	{
		get
		{
			return timeStartedFieldSpecified;
		}
		set
		{
			timeStartedFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public DateTime TimeEnded
	{
		get
		{
			return timeEndedField;
		}
		set
		{
			timeEndedField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool TimeEndedSpecified
	{
		get
		{
			return timeEndedFieldSpecified;
		}
		set
		{
			timeEndedFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute(DataType = "integer")]
	public string PanoramaImage
	{
		get
		{
			return panoramaImageField;
		}
		set
		{
			panoramaImageField = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public long MaxSNR
	{
		get
		{
			return maxSNRField;
		}
		set
		{
			maxSNRField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MaxSNRSpecified
	{
		get
		{
			return maxSNRFieldSpecified;
		}
		set
		{
			maxSNRFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public long MinSNR
	{
		get
		{
			return minSNRField;
		}
		set
		{
			minSNRField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MinSNRSpecified
	{
		get
		{
			return minSNRFieldSpecified;
		}
		set
		{
			minSNRFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public long MaxIntensity
	{
		get
		{
			return maxIntensityField;
		}
		set
		{
			maxIntensityField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MaxIntensitySpecified
	{
		get
		{
			return maxIntensityFieldSpecified;
		}
		set
		{
			maxIntensityFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public long MinIntensity
	{
		get
		{
			return minIntensityField;
		}
		set
		{
			minIntensityField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MinIntensitySpecified
	{
		get
		{
			return minIntensityFieldSpecified;
		}
		set
		{
			minIntensityFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MaxDistance
	{
		get
		{
			return maxDistanceField;
		}
		set
		{
			maxDistanceField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MaxDistanceSpecified
	{
		get
		{
			return maxDistanceFieldSpecified;
		}
		set
		{
			maxDistanceFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MinDistance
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

	/// <remarks />
	[XmlIgnore]
	public bool MinDistanceSpecified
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

	/// <remarks />
	[XmlAttribute]
	public double MaxEasting
	{
		get
		{
			return maxEastingField;
		}
		set
		{
			maxEastingField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MaxEastingSpecified
	{
		get
		{
			return maxEastingFieldSpecified;
		}
		set
		{
			maxEastingFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MinEasting
	{
		get
		{
			return minEastingField;
		}
		set
		{
			minEastingField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MinEastingSpecified
	{
		get
		{
			return minEastingFieldSpecified;
		}
		set
		{
			minEastingFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MaxNorthing
	{
		get
		{
			return maxNorthingField;
		}
		set
		{
			maxNorthingField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MaxNorthingSpecified
	{
		get
		{
			return maxNorthingFieldSpecified;
		}
		set
		{
			maxNorthingFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MinNorthing
	{
		get
		{
			return minNorthingField;
		}
		set
		{
			minNorthingField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MinNorthingSpecified
	{
		get
		{
			return minNorthingFieldSpecified;
		}
		set
		{
			minNorthingFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MaxElevation
	{
		get
		{
			return maxElevationField;
		}
		set
		{
			maxElevationField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MaxElevationSpecified
	{
		get
		{
			return maxElevationFieldSpecified;
		}
		set
		{
			maxElevationFieldSpecified = value;
		}
	}

	/// <remarks />
	[XmlAttribute]
	public double MinElevation
	{
		get
		{
			return minElevationField;
		}
		set
		{
			minElevationField = value;
		}
	}

	/// <remarks />
	[XmlIgnore]
	public bool MinElevationSpecified
	{
		get
		{
			return minElevationFieldSpecified;
		}
		set
		{
			minElevationFieldSpecified = value;
		}
	}

	[System.Xml.Serialization.XmlElementAttribute(Order=4)]
	public Alrinor.Sprout.Data.LandXml.V12.DocFileRef FileRef { get; set; }

	[System.Xml.Serialization.XmlElementAttribute(Order=5)]
	public Scan3DTransformationType TransformationMatrix { get; set; }

	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string panoramaImage { get; set; }
}
