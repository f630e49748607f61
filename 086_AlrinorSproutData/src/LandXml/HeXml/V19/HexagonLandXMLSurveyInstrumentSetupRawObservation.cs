using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
  [XmlType(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
  [Serializable]
  [DesignerCategory("code")]
  [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
  [GeneratedCode("System.Xml", "4.7.2102.0")]
  public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation
  {
    private HexagonLandXMLSurveyInstrumentSetupRawObservationMeasureForesight measureForesightField;

    private string targetPntRefField;

    private string tpsCorrectionRefField;

    private bool meanFaceField;

    private bool meanFaceFieldSpecified;

    private EDMType edmKindField;

    private bool edmKindFieldSpecified;

    private EDMMode edmModeField;

    private bool edmModeFieldSpecified;

    private ATRMode atrModeField;

    private bool atrModeFieldSpecified;

    private string reflectorNameField;

    private double reflectorConstantField;

    private bool reflectorConstantFieldSpecified;

    private double inclinationLengthField;

    private bool inclinationLengthFieldSpecified;

    private double inclinationCrossField;

    private bool inclinationCrossFieldSpecified;

    private double horizDistanceOffsetField;

    private bool horizDistanceOffsetFieldSpecified;

    private double slopeDistanceOffsetField;

    private bool slopeDistanceOffsetFieldSpecified;

    private double zenithAngleOffsetField;

    private bool zenithAngleOffsetFieldSpecified;

    private double horizAngleOffsetField;

    private bool horizAngleOffsetFieldSpecified;

    [XmlElement(Order=0)]
    public HexagonLandXMLSurveyInstrumentSetupRawObservationMeasureForesight MeasureForesight
    {
      get
      {
        return this.measureForesightField;
      }
      set
      {
        this.measureForesightField = value;
      }
    }

    [XmlAttribute]
    public string targetPntRef
    {
      get
      {
        return this.targetPntRefField;
      }
      set
      {
        this.targetPntRefField = value;
      }
    }

    [XmlAttribute(DataType="integer")]
    public string tpsCorrectionRef
    {
      get
      {
        return this.tpsCorrectionRefField;
      }
      set
      {
        this.tpsCorrectionRefField = value;
      }
    }

    [XmlAttribute]
    public bool meanFace
    {
      get
      {
        return this.meanFaceField;
      }
      set
      {
        this.meanFaceField = value;
      }
    }

    [XmlIgnore]
    public bool meanFaceSpecified
    {
      get
      {
        return this.meanFaceFieldSpecified;
      }
      set
      {
        this.meanFaceFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public EDMType edmKind
    {
      get
      {
        return this.edmKindField;
      }
      set
      {
        this.edmKindField = value;
      }
    }

    [XmlIgnore]
    public bool edmKindSpecified
    {
      get
      {
        return this.edmKindFieldSpecified;
      }
      set
      {
        this.edmKindFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public EDMMode edmMode
    {
      get
      {
        return this.edmModeField;
      }
      set
      {
        this.edmModeField = value;
      }
    }

    [XmlIgnore]
    public bool edmModeSpecified
    {
      get
      {
        return this.edmModeFieldSpecified;
      }
      set
      {
        this.edmModeFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public ATRMode atrMode
    {
      get
      {
        return this.atrModeField;
      }
      set
      {
        this.atrModeField = value;
      }
    }

    [XmlIgnore]
    public bool atrModeSpecified
    {
      get
      {
        return this.atrModeFieldSpecified;
      }
      set
      {
        this.atrModeFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public string reflectorName
    {
      get
      {
        return this.reflectorNameField;
      }
      set
      {
        this.reflectorNameField = value;
      }
    }

    [XmlAttribute]
    public double reflectorConstant
    {
      get
      {
        return this.reflectorConstantField;
      }
      set
      {
        this.reflectorConstantField = value;
      }
    }

    [XmlIgnore]
    public bool reflectorConstantSpecified
    {
      get
      {
        return this.reflectorConstantFieldSpecified;
      }
      set
      {
        this.reflectorConstantFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double inclinationLength
    {
      get
      {
        return this.inclinationLengthField;
      }
      set
      {
        this.inclinationLengthField = value;
      }
    }

    [XmlIgnore]
    public bool inclinationLengthSpecified
    {
      get
      {
        return this.inclinationLengthFieldSpecified;
      }
      set
      {
        this.inclinationLengthFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double inclinationCross
    {
      get
      {
        return this.inclinationCrossField;
      }
      set
      {
        this.inclinationCrossField = value;
      }
    }

    [XmlIgnore]
    public bool inclinationCrossSpecified
    {
      get
      {
        return this.inclinationCrossFieldSpecified;
      }
      set
      {
        this.inclinationCrossFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double horizDistanceOffset
    {
      get
      {
        return this.horizDistanceOffsetField;
      }
      set
      {
        this.horizDistanceOffsetField = value;
      }
    }

    [XmlIgnore]
    public bool horizDistanceOffsetSpecified
    {
      get
      {
        return this.horizDistanceOffsetFieldSpecified;
      }
      set
      {
        this.horizDistanceOffsetFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double slopeDistanceOffset
    {
      get
      {
        return this.slopeDistanceOffsetField;
      }
      set
      {
        this.slopeDistanceOffsetField = value;
      }
    }

    [XmlIgnore]
    public bool slopeDistanceOffsetSpecified
    {
      get
      {
        return this.slopeDistanceOffsetFieldSpecified;
      }
      set
      {
        this.slopeDistanceOffsetFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double zenithAngleOffset
    {
      get
      {
        return this.zenithAngleOffsetField;
      }
      set
      {
        this.zenithAngleOffsetField = value;
      }
    }

    [XmlIgnore]
    public bool zenithAngleOffsetSpecified
    {
      get
      {
        return this.zenithAngleOffsetFieldSpecified;
      }
      set
      {
        this.zenithAngleOffsetFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double horizAngleOffset
    {
      get
      {
        return this.horizAngleOffsetField;
      }
      set
      {
        this.horizAngleOffsetField = value;
      }
    }

    [XmlIgnore]
    public bool horizAngleOffsetSpecified
    {
      get
      {
        return this.horizAngleOffsetFieldSpecified;
      }
      set
      {
        this.horizAngleOffsetFieldSpecified = value;
      }
    }
  }
}
