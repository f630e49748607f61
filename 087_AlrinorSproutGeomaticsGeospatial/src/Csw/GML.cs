using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;
/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class ScaleType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
[XmlInclude(typeof(VolumeType))]
[XmlInclude(typeof(SpeedType))]
[XmlInclude(typeof(TimeType))]
[XmlInclude(typeof(AngleType))]
[XmlInclude(typeof(AreaType))]
[XmlInclude(typeof(GridLengthType))]
[XmlInclude(typeof(LengthType))]
[XmlInclude(typeof(ScaleType))]
public partial class MeasureType
{
    private string uomField;

    private double valueField;

    /// <remarks/>
    [XmlAttribute(DataType = "anyURI")]
    public string uom
    {
        get => this.uomField;
        set => this.uomField = value;
    }

    /// <remarks/>
    [XmlText]
    public double Value
    {
        get => this.valueField;
        set => this.valueField = value;
    }
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class AngleType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class SpeedType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class VolumeType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class AreaType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class GridLengthType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class TimeType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class LengthType : MeasureType
{
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public partial class StyleVariationType
{
    private string stylePropertyField;

    private string featurePropertyRangeField;

    private string valueField;

    /// <remarks/>
    [XmlAttribute]
    public string styleProperty
    {
        get => this.stylePropertyField;
        set => this.stylePropertyField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string featurePropertyRange
    {
        get => this.featurePropertyRangeField;
        set => this.featurePropertyRangeField = value;
    }

    /// <remarks/>
    [XmlText]
    public string Value
    {
        get => this.valueField;
        set => this.valueField = value;
    }
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.w3.org/2001/SMIL20/")]
[XmlInclude(typeof(animateType))]
public partial class animatePrototype
{
    private string attributeNameField;

    private animatePrototypeAttributeType attributeTypeField;

    private animatePrototypeAdditive additiveField;

    private animatePrototypeAccumulate accumulateField;

    private string fromField;

    private string byField;

    private string valuesField;

    /// <remarks/>
    public animatePrototype()
    {
        this.attributeTypeField = animatePrototypeAttributeType.auto;
        this.additiveField = animatePrototypeAdditive.replace;
        this.accumulateField = animatePrototypeAccumulate.none;
    }

    /// <remarks/>
    [XmlAttribute]
    public string attributeName
    {
        get => this.attributeNameField;
        set => this.attributeNameField = value;
    }

    /// <remarks/>
    [DefaultValue(animatePrototypeAttributeType.auto)]
    [XmlAttribute]
    public animatePrototypeAttributeType attributeType
    {
        get => this.attributeTypeField;
        set => this.attributeTypeField = value;
    }

    /// <remarks/>
    [DefaultValue(animatePrototypeAdditive.replace)]
    [XmlAttribute]
    public animatePrototypeAdditive additive
    {
        get => this.additiveField;
        set => this.additiveField = value;
    }

    /// <remarks/>
    [DefaultValue(animatePrototypeAccumulate.none)]
    [XmlAttribute]
    public animatePrototypeAccumulate accumulate
    {
        get => this.accumulateField;
        set => this.accumulateField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string from
    {
        get => this.fromField;
        set => this.fromField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string by
    {
        get => this.byField;
        set => this.byField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string values
    {
        get => this.valuesField;
        set => this.valuesField = value;
    }
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.w3.org/2001/SMIL20/Language")]
public partial class animateType : animatePrototype
{
    private System.Xml.XmlElement[] itemsField;

    private string targetElementField;

    private animateTypeCalcMode calcModeField;

    private bool skipcontentField;

    private System.Xml.XmlAttribute[] anyAttrField;

    /// <remarks/>
    public animateType()
    {
        this.calcModeField = animateTypeCalcMode.linear;
        this.skipcontentField = true;
    }

    /// <remarks/>
    [XmlAnyElement]
    public System.Xml.XmlElement[] Items
    {
        get => this.itemsField;
        set => this.itemsField = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "IDREF")]
    public string targetElement
    {
        get => this.targetElementField;
        set => this.targetElementField = value;
    }

    /// <remarks/>
    [DefaultValue(animateTypeCalcMode.linear)]
    [XmlAttribute]
    public animateTypeCalcMode calcMode
    {
        get => this.calcModeField;
        set => this.calcModeField = value;
    }

    /// <remarks/>
    [DefaultValue(true)]
    [XmlAttribute("skip-content")]
    public bool skipcontent
    {
        get => this.skipcontentField;
        set => this.skipcontentField = value;
    }

    /// <remarks/>
    [XmlAnyAttribute]
    public System.Xml.XmlAttribute[] AnyAttr
    {
        get => this.anyAttrField;
        set => this.anyAttrField = value;
    }
}

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.w3.org/2001/SMIL20/Language")]
public partial class animateMotionType : animateMotionPrototype
{
    private System.Xml.XmlElement[] itemsField;

    private string targetElementField;

    private animateTypeCalcMode calcModeField;

    private bool skipcontentField;

    private System.Xml.XmlAttribute[] anyAttrField;

    /// <remarks/>
    public animateMotionType()
    {
        this.calcModeField = animateTypeCalcMode.linear;
        this.skipcontentField = true;
    }

    /// <remarks/>
    [XmlAnyElement]
    public System.Xml.XmlElement[] Items
    {
        get => this.itemsField;
        set => this.itemsField = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "IDREF")]
    public string targetElement
    {
        get => this.targetElementField;
        set => this.targetElementField = value;
    }

    /// <remarks/>
    [DefaultValue(animateTypeCalcMode.linear)]
    [XmlAttribute]
    public animateTypeCalcMode calcMode
    {
        get => this.calcModeField;
        set => this.calcModeField = value;
    }

    /// <remarks/>
    [DefaultValue(true)]
    [XmlAttribute("skip-content")]
    public bool skipcontent
    {
        get => this.skipcontentField;
        set => this.skipcontentField = value;
    }

    /// <remarks/>
    [XmlAnyAttribute]
    public System.Xml.XmlAttribute[] AnyAttr
    {
        get => this.anyAttrField;
        set => this.anyAttrField = value;
    }
}
