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
  public class HexagonLandXMLSurveyInstrumentSetupRawObservationMeasureForesight
  {
    private string pointRoleField;

    private string setNumberField;

    private double hzAverageField;

    private bool hzAverageFieldSpecified;

    private double hzSpreadField;

    private bool hzSpreadFieldSpecified;

    private double vAverageField;

    private bool vAverageFieldSpecified;

    private double vSpreadField;

    private bool vSpreadFieldSpecified;

    private double distAverageField;

    private bool distAverageFieldSpecified;

    private double distSpreadField;

    private bool distSpreadFieldSpecified;

    private double hzArcField;

    private bool hzArcFieldSpecified;

    private string face2PntRefField;

    private bool statsUsedField;

    private bool statsUsedFieldSpecified;

    private bool nextSetupField;

    private bool nextSetupFieldSpecified;

    [XmlAttribute]
    public string pointRole
    {
      get
      {
        return this.pointRoleField;
      }
      set
      {
        this.pointRoleField = value;
      }
    }

    [XmlAttribute(DataType="integer")]
    public string setNumber
    {
      get
      {
        return this.setNumberField;
      }
      set
      {
        this.setNumberField = value;
      }
    }

    [XmlAttribute]
    public double hzAverage
    {
      get
      {
        return this.hzAverageField;
      }
      set
      {
        this.hzAverageField = value;
      }
    }

    [XmlIgnore]
    public bool hzAverageSpecified
    {
      get
      {
        return this.hzAverageFieldSpecified;
      }
      set
      {
        this.hzAverageFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double hzSpread
    {
      get
      {
        return this.hzSpreadField;
      }
      set
      {
        this.hzSpreadField = value;
      }
    }

    [XmlIgnore]
    public bool hzSpreadSpecified
    {
      get
      {
        return this.hzSpreadFieldSpecified;
      }
      set
      {
        this.hzSpreadFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double vAverage
    {
      get
      {
        return this.vAverageField;
      }
      set
      {
        this.vAverageField = value;
      }
    }

    [XmlIgnore]
    public bool vAverageSpecified
    {
      get
      {
        return this.vAverageFieldSpecified;
      }
      set
      {
        this.vAverageFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double vSpread
    {
      get
      {
        return this.vSpreadField;
      }
      set
      {
        this.vSpreadField = value;
      }
    }

    [XmlIgnore]
    public bool vSpreadSpecified
    {
      get
      {
        return this.vSpreadFieldSpecified;
      }
      set
      {
        this.vSpreadFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double distAverage
    {
      get
      {
        return this.distAverageField;
      }
      set
      {
        this.distAverageField = value;
      }
    }

    [XmlIgnore]
    public bool distAverageSpecified
    {
      get
      {
        return this.distAverageFieldSpecified;
      }
      set
      {
        this.distAverageFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double distSpread
    {
      get
      {
        return this.distSpreadField;
      }
      set
      {
        this.distSpreadField = value;
      }
    }

    [XmlIgnore]
    public bool distSpreadSpecified
    {
      get
      {
        return this.distSpreadFieldSpecified;
      }
      set
      {
        this.distSpreadFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public double hzArc
    {
      get
      {
        return this.hzArcField;
      }
      set
      {
        this.hzArcField = value;
      }
    }

    [XmlIgnore]
    public bool hzArcSpecified
    {
      get
      {
        return this.hzArcFieldSpecified;
      }
      set
      {
        this.hzArcFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public string face2PntRef
    {
      get
      {
        return this.face2PntRefField;
      }
      set
      {
        this.face2PntRefField = value;
      }
    }

    [XmlAttribute]
    public bool statsUsed
    {
      get
      {
        return this.statsUsedField;
      }
      set
      {
        this.statsUsedField = value;
      }
    }

    [XmlIgnore]
    public bool statsUsedSpecified
    {
      get
      {
        return this.statsUsedFieldSpecified;
      }
      set
      {
        this.statsUsedFieldSpecified = value;
      }
    }

    [XmlAttribute]
    public bool nextSetup
    {
      get
      {
        return this.nextSetupField;
      }
      set
      {
        this.nextSetupField = value;
      }
    }

    [XmlIgnore]
    public bool nextSetupSpecified
    {
      get
      {
        return this.nextSetupFieldSpecified;
      }
      set
      {
        this.nextSetupFieldSpecified = value;
      }
    }
  }
}
