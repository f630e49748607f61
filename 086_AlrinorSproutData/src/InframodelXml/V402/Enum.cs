using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum surfBndType {
        
        /// <remarks/>
        outer,
        
        /// <remarks/>
        [XmlEnumAttribute("void")]
        @void,
        
        /// <remarks/>
        island,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum surfTypeEnum {
        
        /// <remarks/>
        TIN,
        
        /// <remarks/>
        grid,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum surfVolCMethodType {
        
        /// <remarks/>
        grid,
        
        /// <remarks/>
        composite,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum survPntType {
        
        /// <remarks/>
        monument,
        
        /// <remarks/>
        control,
        
        /// <remarks/>
        sideshot,
        
        /// <remarks/>
        boundary,
        
        /// <remarks/>
        [XmlEnumAttribute("natural boundary")]
        naturalboundary,
        
        /// <remarks/>
        traverse,
        
        /// <remarks/>
        reference,
        
        /// <remarks/>
        administrative,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum surveyRoleType {
        
        /// <remarks/>
        measured,
        
        /// <remarks/>
        [XmlEnumAttribute("to stake out")]
        tostakeout,
        
        /// <remarks/>
        [XmlEnumAttribute("staked out")]
        stakedout,
        
        /// <remarks/>
        calculated,
        
        /// <remarks/>
        [XmlEnumAttribute("assistance point")]
        assistancepoint,
        
        /// <remarks/>
        [XmlEnumAttribute("user entered point")]
        userenteredpoint,
        
        /// <remarks/>
        [XmlEnumAttribute("control point")]
        controlpoint,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum surveyType {
        
        /// <remarks/>
        compiled,
        
        /// <remarks/>
        computed,
        
        /// <remarks/>
        surveyed,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum trafficControlPosition {
        
        /// <remarks/>
        side,
        
        /// <remarks/>
        overhead,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum trafficControlType {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        signal,
        
        /// <remarks/>
        stop,
        
        /// <remarks/>
        @yield,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum trafficTurnRestriction {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        [XmlEnumAttribute("no-left-turn")]
        noleftturn,
        
        /// <remarks/>
        [XmlEnumAttribute("no-right-turn")]
        norightturn,
        
        /// <remarks/>
        [XmlEnumAttribute("no-U-turn ")]
        noUturn,
        
        /// <remarks/>
        [XmlEnumAttribute("no-turn ")]
        noturn,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum turnLaneType {
        
        /// <remarks/>
        left,
        
        /// <remarks/>
        right,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum xsVolCalcMethodType {
        
        /// <remarks/>
        AverageEndArea,
        
        /// <remarks/>
        Prismoidal,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneCategoryType {
        
        /// <remarks/>
        [XmlEnumAttribute("road surface")]
        roadsurface,
        
        /// <remarks/>
        [XmlEnumAttribute("road subsurface")]
        roadsubsurface,
        
        /// <remarks/>
        [XmlEnumAttribute("road shoulder")]
        roadshoulder,
        
        /// <remarks/>
        [XmlEnumAttribute("road foreSlope")]
        roadforeSlope,
        
        /// <remarks/>
        [XmlEnumAttribute("road backSlope")]
        roadbackSlope,
        
        /// <remarks/>
        [XmlEnumAttribute("road curb-gutter")]
        roadcurbgutter,
        
        /// <remarks/>
        [XmlEnumAttribute("bridge surface")]
        bridgesurface,
        
        /// <remarks/>
        [XmlEnumAttribute("bridge body")]
        bridgebody,
        
        /// <remarks/>
        sidewalk,
        
        /// <remarks/>
        ground,
        
        /// <remarks/>
        ditch,
        
        /// <remarks/>
        wall,
        
        /// <remarks/>
        channel,
        
        /// <remarks/>
        [XmlEnumAttribute("bike facilities")]
        bikefacilities,
        
        /// <remarks/>
        [XmlEnumAttribute("obstruction offset")]
        obstructionoffset,
        
        /// <remarks/>
        [XmlEnumAttribute("longitudinal barrier")]
        longitudinalbarrier,
        
        /// <remarks/>
        [XmlEnumAttribute("sound barrier")]
        soundbarrier,
        
        /// <remarks/>
        [XmlEnumAttribute("bridge abutment")]
        bridgeabutment,
        
        /// <remarks/>
        [XmlEnumAttribute("vertical pillar")]
        verticalpillar,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneHingeType {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        [XmlEnumAttribute("left edge")]
        leftedge,
        
        /// <remarks/>
        [XmlEnumAttribute("right edge")]
        rightedge,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneMaterialType {
        
        /// <remarks/>
        [XmlEnumAttribute("pavement-high-type")]
        pavementhightype,
        
        /// <remarks/>
        [XmlEnumAttribute("pavement-intermediate-type")]
        pavementintermediatetype,
        
        /// <remarks/>
        [XmlEnumAttribute("pavement-low-type")]
        pavementlowtype,
        
        /// <remarks/>
        soil,
        
        /// <remarks/>
        concrete,
        
        /// <remarks/>
        stone,
        
        /// <remarks/>
        riprap,
        
        /// <remarks/>
        turf,
        
        /// <remarks/>
        gravel,
        
        /// <remarks/>
        paved,
        
        /// <remarks/>
        metal,
        
        /// <remarks/>
        [XmlEnumAttribute("metal grate")]
        metalgrate,
        
        /// <remarks/>
        composite,
        
        /// <remarks/>
        timber,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneOffsetType {
        
        /// <remarks/>
        centerline,
        
        /// <remarks/>
        zone,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zonePlacementType {
        
        /// <remarks/>
        dependent,
        
        /// <remarks/>
        independent,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneSurfaceType {
        
        /// <remarks/>
        finalSurface,
        
        /// <remarks/>
        subgrade,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneTransitionType {
        
        /// <remarks/>
        parallel,
        
        /// <remarks/>
        linear,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    public enum zoneVertType {
        
        /// <remarks/>
        slope,
        
        /// <remarks/>
        [XmlEnumAttribute("vertical distance")]
        verticaldistance,
    }
}
