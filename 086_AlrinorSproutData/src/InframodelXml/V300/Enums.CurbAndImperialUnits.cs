namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("curbType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum curbType
    {
        unknown,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impFlow", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impFlow
    {
        US_gallonPerDay,
        IMP_gallonPerDay,
        cubicFeetDay,
        US_gallonPerMinute,
        IMP_gallonPerMinute,
        acreFeetDay,
        cubicFeetSecond,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impHeight", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impHeight
    {
        foot,
        USSurveyFoot,
        inch,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impArea", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impArea
    {
        acre,
        squareFoot,
        squareInch,
        squareMiles,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impLinear", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impLinear
    {
        foot,
        USSurveyFoot,
        inch,
        mile,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impPressure", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impPressure
    {
        inchHG,
        inHG,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impTemperature", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impTemperature
    {
        fahrenheit,
        kelvin,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impVolume", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impVolume
    {
        US_gallon,
        IMP_gallon,
        cubicInch,
        cubicFeet,
        cubicYard,
        acreFeet,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impDiameter", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impDiameter
    {
        foot,
        USSurveyFoot,
        inch,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impWidth", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impWidth
    {
        foot,
        USSurveyFoot,
        inch,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("impVelocity", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum impVelocity
    {
        feetPerSecond,
        milesPerHour,
    }
}
