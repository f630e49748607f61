using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
  /// <remarks>
  ///   <para />
  ///   这段代码由 xsd 自动生成。
  ///   版本 4.0.30319.18408
  /// </remarks>
  [GeneratedCode("System.Xml", "4.0.30319.18408")]
  [Serializable]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", AnonymousType = true)]
  [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
  public class HexagonLandXMLSurveyTPSCalibrationChipWindow
  {
    private string uniqueIDField;

    private string xpositionField;

    private string ypositionField;

    private string chipWindowWidthField;

    private string chipWindowHeightField;

    [XmlAttribute] 
    public string uniqueID
    {
      get
      {
        return this.uniqueIDField;
      }
      set
      {
        this.uniqueIDField = value;
      }
    }

    [XmlAttribute(DataType = "integer")]
    public string Xposition
    {
      get
      {
        return this.xpositionField;
      }
      set
      {
        this.xpositionField = value;
      }
    }

    [XmlAttribute(DataType = "integer")] 
    public string Yposition
    {
      get
      {
        return this.ypositionField;
      }
      set
      {
        this.ypositionField = value;
      }
    }

    [XmlAttribute(DataType = "integer")] 
    public string ChipWindowWidth
    {
      get
      {
        return this.chipWindowWidthField;
      }
      set
      {
        this.chipWindowWidthField = value;
      }
    }

    [XmlAttribute(DataType = "integer")] 
    public string ChipWindowHeight
    {
      get
      {
        return this.chipWindowHeightField;
      }
      set
      {
        this.chipWindowHeightField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string uid { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Ypixels { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Xpixels { get; set; }
  }
}
