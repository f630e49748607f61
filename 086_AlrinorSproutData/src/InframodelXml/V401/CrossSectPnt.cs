using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401;

#pragma warning disable CS1591
[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
[DesignerCategory("code")]
[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
[Serializable]
[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
public class CrossSectPnt : PointType
{
    private dataFormatType dataFormatField;
    private string alignRefField;
    private double alignRefStationField;
    private bool alignRefStationFieldSpecified;
    private string planFeatureRefField;
    private double planFeatureRefStationField;
    private bool planFeatureRefStationFieldSpecified;
    private string parcelRefField;
    private double parcelRefStationField;
    private bool parcelRefStationFieldSpecified;

    public CrossSectPnt() => dataFormatField = dataFormatType.OffsetElevation;

    [XmlAttribute]
    [DefaultValue(dataFormatType.OffsetElevation)]
    public dataFormatType dataFormat
    {
        get => dataFormatField;
        set => dataFormatField = value;
    }

    [XmlAttribute]
    public string alignRef
    {
        get => alignRefField;
        set => alignRefField = value;
    }

    [XmlAttribute]
    public double alignRefStation
    {
        get => alignRefStationField;
        set => alignRefStationField = value;
    }

    [XmlIgnore]
    public bool alignRefStationSpecified
    {
        get => alignRefStationFieldSpecified;
        set => alignRefStationFieldSpecified = value;
    }

    [XmlAttribute]
    public string planFeatureRef
    {
        get => planFeatureRefField;
        set => planFeatureRefField = value;
    }

    [XmlAttribute]
    public double planFeatureRefStation
    {
        get => planFeatureRefStationField;
        set => planFeatureRefStationField = value;
    }

    [XmlIgnore]
    public bool planFeatureRefStationSpecified
    {
        get => planFeatureRefStationFieldSpecified;
        set => planFeatureRefStationFieldSpecified = value;
    }

    [XmlAttribute]
    public string parcelRef
    {
        get => parcelRefField;
        set => parcelRefField = value;
    }

    [XmlAttribute]
    public double parcelRefStation
    {
        get => parcelRefStationField;
        set => parcelRefStationField = value;
    }

    [XmlIgnore]
    public bool parcelRefStationSpecified
    {
        get => parcelRefStationFieldSpecified;
        set => parcelRefStationFieldSpecified = value;
    }

    public bool dataFormatSpecified => !Equals((object) dataFormatField, null);

    public bool alignRefSpecified => !Equals((object) alignRefField, null);

    public bool planFeatureRefSpecified => !Equals((object) planFeatureRefField, null);

    public bool parcelRefSpecified => !Equals((object) parcelRefField, null);
}
#pragma warning restore CS1591
