namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum metVelocity {
        
        metersPerSecond,
        
        kilometersPerHour,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum metVolume {
        
        cubicMeter,
        
        liter,
        
        hectareMeter,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum metWidth {
        
        millimeter,
        
        centimeter,
        
        meter,
        
        kilometer,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum monumentCategory {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum observationStatusType {
        
        modified,
        
        deleted,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum parcelStateType {
        
        affected,
        
        created,
        
        encroached,
        
        extinguished,
        
        referenced,
        
        proposed,
        
        existing,
        
        adjoining,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum pipeNetworkType {
        
        sanitary,
        
        storm,
        
        water,
        
        other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum pointGeometryType {
        
        point,
        
        curve,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum purposeType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum roadSignType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum roadTerrainType {
        
        flat,
        
        rolling,
        
        mountainous,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum sideofRoadType {
        
        right,
        
        left,
        
        both,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum spiralType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum stateType {
        
        abandoned,
        
        destroyed,
        
        existing,
        
        proposed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum stationIncrementDirectionType {
        
        increasing,
        
        decreasing,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum surfBndType {
        
        outer,
        
        @void,
        
        island,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum surfTypeEnum {
        
        TIN,
        
        grid,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum surfVolCMethodType {
        
        grid,
        
        composite,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum survPntType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum surveyRoleType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum surveyType {
        
        compiled,
        
        computed,
        
        surveyed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum trafficControlPosition {
        
        side,
        
        overhead,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum trafficControlType {
        
        none,
        
        signal,
        
        stop,
        
        @yield,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum trafficTurnRestriction {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum turnLaneType {
        
        left,
        
        right,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum xsVolCalcMethodType {
        
        AverageEndArea,
        
        Prismoidal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneCategoryType {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneHingeType {
        
        center,
        
        [System.Xml.Serialization.XmlEnumAttribute("left edge")]
        leftedge,
        
        [System.Xml.Serialization.XmlEnumAttribute("right edge")]
        rightedge,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneMaterialType {
        
        [System.Xml.Serialization.XmlEnumAttribute("pavement-high-type")]
        pavementhightype,
        
        [System.Xml.Serialization.XmlEnumAttribute("pavement-intermediate-type")]
        pavementintermediatetype,
        
        [System.Xml.Serialization.XmlEnumAttribute("pavement-low-type")]
        pavementlowtype,
        
        soil,
        
        concrete,
        
        stone,
        
        riprap,
        
        turf,
        
        gravel,
        
        paved,
        
        metal,
        
        [System.Xml.Serialization.XmlEnumAttribute("metal grate")]
        metalgrate,
        
        composite,
        
        timber,
        
        other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneOffsetType {
        
        centerline,
        
        zone,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zonePlacementType {
        
        dependent,
        
        independent,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneSurfaceType {
        
        finalSurface,
        
        subgrade,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneTransitionType {
        
        parallel,
        
        linear,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public enum zoneVertType {
        
        slope,
        
        [System.Xml.Serialization.XmlEnumAttribute("vertical distance")]
        verticaldistance,
    }
}
