namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("dataFormatType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum dataFormatType
    {
        [System.Xml.Serialization.XmlEnumAttribute("Offset Elevation")]
        OffsetElevation,
        [System.Xml.Serialization.XmlEnumAttribute("Slope Distance")]
        SlopeDistance,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("zoneCategoryType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum zoneCategoryType
    {
        [System.Xml.Serialization.XmlEnumAttribute("road surface")]
        roadsurface,
        [System.Xml.Serialization.XmlEnumAttribute("road subsurface")]
        roadsubsurface,
        [System.Xml.Serialization.XmlEnumAttribute("road shoulder")]
        roadshoulder,
        [System.Xml.Serialization.XmlEnumAttribute("road foreSlope")]
        roadforeSlope,
        [System.Xml.Serialization.XmlEnumAttribute("road backSlope")]
        roadbackSlope,
        [System.Xml.Serialization.XmlEnumAttribute("road curb-gutter")]
        roadcurbgutter,
        [System.Xml.Serialization.XmlEnumAttribute("bridge surface")]
        bridgesurface,
        [System.Xml.Serialization.XmlEnumAttribute("bridge body")]
        bridgebody,
        sidewalk,
        ground,
        ditch,
        wall,
        channel,
        [System.Xml.Serialization.XmlEnumAttribute("bike facilities")]
        bikefacilities,
        [System.Xml.Serialization.XmlEnumAttribute("obstruction offset")]
        obstructionoffset,
        [System.Xml.Serialization.XmlEnumAttribute("longitudinal barrier")]
        longitudinalbarrier,
        [System.Xml.Serialization.XmlEnumAttribute("sound barrier")]
        soundbarrier,
        [System.Xml.Serialization.XmlEnumAttribute("bridge abutment")]
        bridgeabutment,
        [System.Xml.Serialization.XmlEnumAttribute("vertical pillar")]
        verticalpillar,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metFlow", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metFlow
    {
        cubicMeterSecond,
        literPerSecond,
        literPerMinute,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metHeight", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metHeight
    {
        millimeter,
        centimeter,
        meter,
        kilometer,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metArea", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metArea
    {
        hectare,
        squareMeter,
        squareMillimeter,
        squareCentimeter,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metLinear", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metLinear
    {
        millimeter,
        centimeter,
        meter,
        kilometer,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metPressure", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metPressure
    {
        HPA,
        milliBars,
        mmHG,
        millimeterHG,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metTemperature", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metTemperature
    {
        celsius,
        kelvin,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metVelocity", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metVelocity
    {
        metersPerSecond,
        kilometersPerHour,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metVolume", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metVolume
    {
        cubicMeter,
        liter,
        hectareMeter,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metDiameter", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metDiameter
    {
        millimeter,
        centimeter,
        meter,
        kilometer,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("metWidth", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum metWidth
    {
        millimeter,
        centimeter,
        meter,
        kilometer,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("elevationType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum elevationType
    {
        meter,
        kilometer,
        feet,
        miles,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum functionalClassType
    {
        arterial,
        [System.Xml.Serialization.XmlEnumAttribute("collector ")]
        collector,
        local,
    }
}
