namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("spiralType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum spiralType
    {
        biquadratic,
        bloss,
        clothoid,
        cosine,
        cubic,
        sinusoid,
        revBiquadratic,
        revBloss,
        revCosine,
        revSinusoid,
        sineHalfWave,
        biquadraticParabola,
        cubicParabola,
        japaneseCubic,
        radioid,
        weinerBogen,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("xsVolCalcMethodType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum xsVolCalcMethodType
    {
        AverageEndArea,
        Prismoidal,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("surfVolCMethodType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum surfVolCMethodType
    {
        grid,
        composite,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("stateType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum stateType
    {
        abandoned,
        destroyed,
        existing,
        proposed,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("surfTypeEnum", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum surfTypeEnum
    {
        TIN,
        grid,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("surfBndType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum surfBndType
    {
        outer,
        @void,
        island,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("surveyType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum surveyType
    {
        compiled,
        computed,
        surveyed,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("survPntType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum survPntType
    {
        monument,
        control,
        sideshot,
        boundary,
        [System.Xml.Serialization.XmlEnumAttribute("natural boundary")]
        naturalboundary,
        traverse,
        reference,
        administrative,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("surveyRoleType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum surveyRoleType
    {
        measured,
        [System.Xml.Serialization.XmlEnumAttribute("to stake out")]
        tostakeout,
        [System.Xml.Serialization.XmlEnumAttribute("staked out")]
        stakedout,
        calculated,
        [System.Xml.Serialization.XmlEnumAttribute("assistance point")]
        assistancepoint,
        [System.Xml.Serialization.XmlEnumAttribute("user entered point")]
        userenteredpoint,
        [System.Xml.Serialization.XmlEnumAttribute("control point")]
        controlpoint,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("observationStatusType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum observationStatusType
    {
        modified,
        deleted,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("purposeType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum purposeType
    {
        normal,
        check,
        backsight,
        foresight,
        traverse,
        sideshot,
        resection,
        levelLoop,
        digitalLevel,
        remoteElevation,
        recipricalObservation,
        topo,
        cutSheets,
        asbuilt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("pointGeometryType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum pointGeometryType
    {
        point,
        curve,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("pipeNetworkType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum pipeNetworkType
    {
        sanitary,
        storm,
        water,
        other,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute("parcelStateType", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public enum parcelStateType
    {
        affected,
        created,
        encroached,
        extinguished,
        referenced,
        proposed,
        existing,
        adjoining,
    }
}
