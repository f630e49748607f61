namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum monumentCategory {
        
        /// <remarks/>
        benchmark,
        
        /// <remarks/>
        central,
        
        /// <remarks/>
        reference,
        
        /// <remarks/>
        rural,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("standard traverse")]
        standardtraverse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("urban standard traverse")]
        urbanstandardtraverse,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum observationStatusType {
        
        /// <remarks/>
        modified,
        
        /// <remarks/>
        deleted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum parcelStateType {
        
        /// <remarks/>
        affected,
        
        /// <remarks/>
        created,
        
        /// <remarks/>
        encroached,
        
        /// <remarks/>
        extinguished,
        
        /// <remarks/>
        referenced,
        
        /// <remarks/>
        proposed,
        
        /// <remarks/>
        existing,
        
        /// <remarks/>
        adjoining,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum pipeNetworkType {
        
        /// <remarks/>
        sanitary,
        
        /// <remarks/>
        storm,
        
        /// <remarks/>
        water,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum pointGeometryType {
        
        /// <remarks/>
        point,
        
        /// <remarks/>
        curve,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum purposeType {
        
        /// <remarks/>
        normal,
        
        /// <remarks/>
        check,
        
        /// <remarks/>
        backsight,
        
        /// <remarks/>
        foresight,
        
        /// <remarks/>
        traverse,
        
        /// <remarks/>
        sideshot,
        
        /// <remarks/>
        resection,
        
        /// <remarks/>
        levelLoop,
        
        /// <remarks/>
        digitalLevel,
        
        /// <remarks/>
        remoteElevation,
        
        /// <remarks/>
        recipricalObservation,
        
        /// <remarks/>
        topo,
        
        /// <remarks/>
        cutSheets,
        
        /// <remarks/>
        asbuilt,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum roadSignType {
        
        /// <remarks/>
        regulatory,
        
        /// <remarks/>
        guide,
        
        /// <remarks/>
        warning,
        
        /// <remarks/>
        specificService,

        /// <remarks/>
        tourist,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("recreation-cultural")]
        recreationcultural,
        
        /// <remarks/>
        emergencyManagement,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum roadTerrainType {
        
        /// <remarks/>
        flat,
        
        /// <remarks/>
        rolling,
        
        /// <remarks/>
        mountainous,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum sideofRoadType {
        
        /// <remarks/>
        right,
        
        /// <remarks/>
        left,
        
        /// <remarks/>
        both,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum spiralType {
        
        /// <remarks/>
        biquadratic,
        
        /// <remarks/>
        bloss,
        
        /// <remarks/>
        clothoid,
        
        /// <remarks/>
        cosine,
        
        /// <remarks/>
        cubic,
        
        /// <remarks/>
        sinusoid,
        
        /// <remarks/>
        revBiquadratic,
        
        /// <remarks/>
        revBloss,
        
        /// <remarks/>
        revCosine,
        
        /// <remarks/>
        revSinusoid,
        
        /// <remarks/>
        sineHalfWave,
        
        /// <remarks/>
        biquadraticParabola,
        
        /// <remarks/>
        cubicParabola,
        
        /// <remarks/>
        japaneseCubic,
        
        /// <remarks/>
        radioid,
        
        /// <remarks/>
        weinerBogen,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", TypeName="Alrinor.Sprout.Data.InframodelXml.V400.stateType")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum stateType {
        
        /// <remarks/>
        abandoned,
        
        /// <remarks/>
        destroyed,
        
        /// <remarks/>
        existing,
        
        /// <remarks/>
        proposed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum stationIncrementDirectionType {
        
        /// <remarks/>
        increasing,
        
        /// <remarks/>
        decreasing,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum surfBndType {
        
        /// <remarks/>
        outer,
        
        /// <remarks/>
        @void,
        
        /// <remarks/>
        island,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum surfTypeEnum {
        
        /// <remarks/>
        TIN,
        
        /// <remarks/>
        grid,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum surfVolCMethodType {
        
        /// <remarks/>
        grid,
        
        /// <remarks/>
        composite,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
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
        [System.Xml.Serialization.XmlEnumAttribute("natural boundary")]
        naturalboundary,
        
        /// <remarks/>
        traverse,
        
        /// <remarks/>
        reference,
        
        /// <remarks/>
        administrative,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    public enum surveyRoleType {

        /// <remarks/>
        measured,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("to stake out")]
        tostakeout,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("staked out")]
        stakedout,

        /// <remarks/>
        calculated,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("assistance point")]
        assistancepoint,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("user entered point")]
        userenteredpoint,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("control point")]
        controlpoint,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum surveyType {
        
        /// <remarks/>
        compiled,
        
        /// <remarks/>
        computed,
        
        /// <remarks/>
        surveyed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum trafficControlPosition {
        
        /// <remarks/>
        side,
        
        /// <remarks/>
        overhead,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum trafficControlType {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        signal,
        
        /// <remarks/>
        stop,
        
        /// <remarks/>
        yield,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum trafficTurnRestriction {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no-left-turn")]
        noleftturn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no-right-turn")]
        norightturn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no-U-turn ")]
        noUturn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no-turn ")]
        noturn,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum turnLaneType {
        
        /// <remarks/>
        left,
        
        /// <remarks/>
        right,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum xsVolCalcMethodType {
        
        /// <remarks/>
        AverageEndArea,
        
        /// <remarks/>
        Prismoidal,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneCategoryType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("road surface")]
        roadsurface,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("road subsurface")]
        roadsubsurface,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("road shoulder")]
        roadshoulder,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("road foreSlope")]
        roadforeSlope,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("road backSlope")]
        roadbackSlope,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("road curb-gutter")]
        roadcurbgutter,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bridge surface")]
        bridgesurface,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bridge body")]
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
        [System.Xml.Serialization.XmlEnumAttribute("bike facilities")]
        bikefacilities,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("obstruction offset")]
        obstructionoffset,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("longitudinal barrier")]
        longitudinalbarrier,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sound barrier")]
        soundbarrier,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bridge abutment")]
        bridgeabutment,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vertical pillar")]
        verticalpillar,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneHingeType {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("left edge")]
        leftedge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("right edge")]
        rightedge,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneMaterialType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pavement-high-type")]
        pavementhightype,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pavement-intermediate-type")]
        pavementintermediatetype,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pavement-low-type")]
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
        [System.Xml.Serialization.XmlEnumAttribute("metal grate")]
        metalgrate,
        
        /// <remarks/>
        composite,
        
        /// <remarks/>
        timber,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneOffsetType {
        
        /// <remarks/>
        centerline,
        
        /// <remarks/>
        zone,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zonePlacementType {

        /// <remarks/>
        dependent,

        /// <remarks/>
        independent,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneSurfaceType {
        
        /// <remarks/>
        finalSurface,
        
        /// <remarks/>
        subgrade,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneTransitionType {
        
        /// <remarks/>
        parallel,
        
        /// <remarks/>
        linear,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public enum zoneVertType {
        
        /// <remarks/>
        slope,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vertical distance")]
        verticaldistance,
    }
}
