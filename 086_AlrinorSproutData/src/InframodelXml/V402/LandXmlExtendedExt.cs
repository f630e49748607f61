namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ItemChoiceType {
        
        PntList2D,
        
        PntList3D,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ItemChoiceType1 {
        
        CircStruct,
        
        Connection,
        
        InletStruct,
        
        OutletStruct,
        
        RectStruct,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ItemsChoiceType {
        
        Center,
        
        End,
        
        Feature,
        
        PI,
        
        Start,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum ItemsChoiceType1 {
        
        End,
        
        PI,
        
        Start,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum DTMAttributeType {
        
        determinebyfeature,
        
        donotinclude,
        
        spot,
        
        spotandbreak,
        
        @void,
        
        drapevoid,
        
        breakvoid,
        
        island,
        
        boundary,
        
        contour,
        
        feature,
        
        ground,
        
        xsection,
        
        user,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum GPSSolutionFrequencyEnum {
        
        Unknown,
        
        L1,
        
        L2,
        
        [System.Xml.Serialization.XmlEnumAttribute("L2 Squared")]
        L2Squared,
        
        [System.Xml.Serialization.XmlEnumAttribute("Wide Lane")]
        WideLane,
        
        [System.Xml.Serialization.XmlEnumAttribute("Narrow Lane")]
        NarrowLane,
        
        [System.Xml.Serialization.XmlEnumAttribute("Iono Free")]
        IonoFree,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum GPSSolutionTypeEnum {
        
        Unknown,
        
        Code,
        
        Float,
        
        Fixed,
        
        [System.Xml.Serialization.XmlEnumAttribute("Network Float")]
        NetworkFloat,
        
        [System.Xml.Serialization.XmlEnumAttribute("Network Fixed")]
        NetworkFixed,
        
        [System.Xml.Serialization.XmlEnumAttribute("WAAS Float")]
        WAASFloat,
        
        [System.Xml.Serialization.XmlEnumAttribute("WAAS Fixed")]
        WAASFixed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelCodingsLabelType {
        
        surfaceCoding,
        
        surfaceCodingDesc,
        
        terrainCoding,
        
        terrainCodingDesc,
        
        infraCoding,
        
        infraCodingDesc,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelCoordGeomLineLabelType {
        
        switchType,
        
        switchHand,
        
        switchJoint,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelCrossSectLabelType {
        
        pavementClass,
        
        pavementThickness,
        
        subgradeLoadCapacityClass,
        
        slope,
        
        tracks,
        
        trackDist,
        
        thickness,
        
        bedWidth,
        
        depth,
        
        waterLevel,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelFeatureCodesType {
        
        IM_codings,
        
        IM_coding,
        
        IM_kmPostCoords,
        
        IM_switch,
        
        IM_plan,
        
        IM_stringlineLayers,
        
        IM_stringlineLayer,
        
        IM_crossSect,
        
        IM_struct,
        
        IM_pipe,
        
        IM_planfeature,
        
        IM_metadata,
        
        IM_referencePoint,
        
        IM_proprietary,
        
        IM_cgpoints,
        
        IM_survey,
        
        IM_surface,
        
        IM_structLayer,
        
        IM_soilLayer,
        
        IM_footing,
        
        IM_fence,
        
        IM_railing,
        
        IM_cable,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelPipeNetworkMaterialType {
        
        puu,
        
        tiili,
        
        kivi,
        
        valurauta,
        
        teras,
        
        muovi,
        
        betoni,
        
        muuMateriaali,
        
        alumiini,
        
        kupari,
        
        lyijy,
        
        haponkestavaTeras,
        
        ruostumatonTeras,
        
        harmaavalurauta,
        
        pallografiittivalurauta,
        
        asbestisementti,
        
        lasitettuSavi,
        
        PEH,
        
        PEL,
        
        PEM,
        
        PVC,
        
        lujitemuovi,
        
        kumi,
        
        bitumi,
        
        PE,
        
        unknown,
        
        undefined,
        
        other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelPlanLabelsType {
        
        planName,
        
        planCode,
        
        planState,
        
        planDesc,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelProjectLabelType {
        
        surfaceCoding,
        
        terrainCoding,
        
        infraCoding,
        
        proprietaryInfraCoding,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelStaEquationLabelType {
        
        kmPostN,
        
        kmPostE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public enum InframodelSurveyCorrectionsFeatureLabelType {
        
        accuracyType,
    }
}
