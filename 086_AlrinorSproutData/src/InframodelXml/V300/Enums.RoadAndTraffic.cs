namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("curveType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum curveType
    {
        arc,
        chord,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("ditchBottomShape", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum ditchBottomShape
    {
        [System.Xml.Serialization.XmlEnumAttribute("true-V")]
        trueV,
        [System.Xml.Serialization.XmlEnumAttribute("rounded-V")]
        roundedV,
        [System.Xml.Serialization.XmlEnumAttribute("rounded-trapezoidal")]
        roundedtrapezoidal,
        [System.Xml.Serialization.XmlEnumAttribute("flat-trapezoidal")]
        flattrapezoidal,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("sideofRoadType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum sideofRoadType
    {
        right,
        left,
        both,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("stationIncrementDirectionType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum stationIncrementDirectionType
    {
        increasing,
        decreasing,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("monumentCategory", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum monumentCategory
    {
        benchmark,
        central,
        reference,
        rural,
        [System.Xml.Serialization.XmlEnumAttribute("standard traverse")]
        standardtraverse,
        [System.Xml.Serialization.XmlEnumAttribute("urban standard traverse")]
        urbanstandardtraverse,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("roadTerrainType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum roadTerrainType
    {
        flat,
        rolling,
        mountainous,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("roadSignType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum roadSignType
    {
        regulatory,
        guide,
        warning,
        specificService,
        tourist,
        [System.Xml.Serialization.XmlEnumAttribute("recreation-cultural")]
        recreationcultural,
        emergencyManagement,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("laneTaperType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum laneTaperType
    {
        [System.Xml.Serialization.XmlEnumAttribute("straight-line")]
        straightline,
        [System.Xml.Serialization.XmlEnumAttribute("partial-tangent")]
        partialtangent,
        [System.Xml.Serialization.XmlEnumAttribute("symmetrical-reverse-curve")]
        symmetricalreversecurve,
        [System.Xml.Serialization.XmlEnumAttribute("asymmetrical-reverse-curve")]
        asymmetricalreversecurve,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("turnLaneType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum turnLaneType
    {
        left,
        right,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("trafficControlType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum trafficControlType
    {
        none,
        signal,
        stop,
        @yield,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("trafficControlPosition", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum trafficControlPosition
    {
        side,
        overhead,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("trafficTurnRestriction", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum trafficTurnRestriction
    {
        none,
        [System.Xml.Serialization.XmlEnumAttribute("no-left-turn")]
        noleftturn,
        [System.Xml.Serialization.XmlEnumAttribute("no-right-turn")]
        norightturn,
        [System.Xml.Serialization.XmlEnumAttribute("no-U-turn ")]
        noUturn,
        [System.Xml.Serialization.XmlEnumAttribute("no-turn ")]
        noturn,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("latLongAngularType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum latLongAngularType
    {
        radians,
        grads,
        [System.Xml.Serialization.XmlEnumAttribute("decimal degrees")]
        decimaldegrees,
        [System.Xml.Serialization.XmlEnumAttribute("decimal dd.mm.ss")]
        decimalddmmss,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("maneuverType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum maneuverType
    {
        [System.Xml.Serialization.XmlEnumAttribute("A-stop-on-rural-road")]
        Astoponruralroad,
        [System.Xml.Serialization.XmlEnumAttribute("C-speed-path-direction-change-on-rural-road")]
        Cspeedpathdirectionchangeonruralroad,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("intersectionConstructionType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum intersectionConstructionType
    {
        existing,
        improvement,
        @new,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("inOut", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum inOut
    {
        @in,
        @out,
        both,
    }
}
