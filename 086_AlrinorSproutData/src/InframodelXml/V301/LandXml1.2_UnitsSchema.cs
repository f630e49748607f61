namespace Alrinor.Sprout.Data.InframodelXml.V301 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum DTMAttributeType {
        
        /// <remarks/>
        determinebyfeature,
        
        /// <remarks/>
        donotinclude,
        
        /// <remarks/>
        spot,
        
        /// <remarks/>
        spotandbreak,
        
        /// <remarks/>
        @void,
        
        /// <remarks/>
        drapevoid,
        
        /// <remarks/>
        breakvoid,
        
        /// <remarks/>
        island,
        
        /// <remarks/>
        boundary,
        
        /// <remarks/>
        contour,
        
        /// <remarks/>
        feature,
        
        /// <remarks/>
        ground,
        
        /// <remarks/>
        xsection,
        
        /// <remarks/>
        user,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum GPSSolutionTypeEnum {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Code,
        
        /// <remarks/>
        Float,
        
        /// <remarks/>
        Fixed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Network Float")]
        NetworkFloat,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Network Fixed")]
        NetworkFixed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("WAAS Float")]
        WAASFloat,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("WAAS Fixed")]
        WAASFixed,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum GPSSolutionFrequencyEnum {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        L1,
        
        /// <remarks/>
        L2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("L2 Squared")]
        L2Squared,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Wide Lane")]
        WideLane,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Narrow Lane")]
        NarrowLane,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Iono Free")]
        IonoFree,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelAlignmentsFeatureLabelType {
        
        /// <remarks/>
        name,
        
        /// <remarks/>
        alignments,
        
        /// <remarks/>
        centreLine,
        
        /// <remarks/>
        surfaceCoding,
        
        /// <remarks/>
        surfaceCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelChannelMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelCircPipeMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelCircStructMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelCodingsLabelType {
        
        /// <remarks/>
        surfaceCoding,
        
        /// <remarks/>
        surfaceCodingDesc,
        
        /// <remarks/>
        terrainCoding,
        
        /// <remarks/>
        terrainCodingDesc,
        
        /// <remarks/>
        infraCoding,
        
        /// <remarks/>
        infraCodingDesc,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelCoordGeomLineLabelType {
        
        /// <remarks/>
        switchType,
        
        /// <remarks/>
        switchHand,
        
        /// <remarks/>
        switchJoint,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelCrossSectLabelType {
        
        /// <remarks/>
        pavementClass,
        
        /// <remarks/>
        pavementThickness,
        
        /// <remarks/>
        subgradeLoadCapacityClass,
        
        /// <remarks/>
        slope,
        
        /// <remarks/>
        tracks,
        
        /// <remarks/>
        trackDist,
        
        /// <remarks/>
        thickness,
        
        /// <remarks/>
        bedWidth,
        
        /// <remarks/>
        depth,
        
        /// <remarks/>
        width,
        
        /// <remarks/>
        waterLevel,
        
        /// <remarks/>
        infraCoding,
        
        /// <remarks/>
        infraCodingDesc,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelEggPipeMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelElliPipeMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelFeatureCodesType {
        
        /// <remarks/>
        IM_codings,
        
        /// <remarks/>
        IM_coding,
        
        /// <remarks/>
        IM_kmPostCoords,
        
        /// <remarks/>
        IM_switch,
        
        /// <remarks/>
        IM_plan,
        
        /// <remarks/>
        IM_stringlineLayers,
        
        /// <remarks/>
        IM_stringlineLayer,
        
        /// <remarks/>
        IM_crossSect,
        
        /// <remarks/>
        IM_struct,
        
        /// <remarks/>
        IM_pipe,
        
        /// <remarks/>
        IM_roadsign,
        
        /// <remarks/>
        IM_planfeature,
        
        /// <remarks/>
        IM_proprietary,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelPipeLabelType {
        
        /// <remarks/>
        pipeLabel,
        
        /// <remarks/>
        elevType,
        
        /// <remarks/>
        pipeStart,
        
        /// <remarks/>
        pipeEnd,
        
        /// <remarks/>
        jointType,
        
        /// <remarks/>
        pressureClass,
        
        /// <remarks/>
        constructionDate,
        
        /// <remarks/>
        renewalDate,
        
        /// <remarks/>
        renewalDesc,
        
        /// <remarks/>
        infraCoding,
        
        /// <remarks/>
        infraCodingDesc,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelPlanFeatureLabelType {
        
        /// <remarks/>
        Tyyppi,
        
        /// <remarks/>
        Materiaali,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Kaiteen tyyppi")]
        Kaiteentyyppi,
        
        /// <remarks/>
        Pinnoite,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Meluvallin tyyppi")]
        Meluvallintyyppi,
        
        /// <remarks/>
        Törmäyskestävyysluokka,
        
        /// <remarks/>
        Joustovara,
        
        /// <remarks/>
        Lujuusluokka,
        
        /// <remarks/>
        Pylväsväli,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Kaiteen korkeus")]
        Kaiteenkorkeus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Johteen korkeus")]
        Johteenkorkeus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Jalustan korkeus")]
        Jalustankorkeus,
        
        /// <remarks/>
        infraCoding,
        
        /// <remarks/>
        infraCodingDesc,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelPlanLabelsType {
        
        /// <remarks/>
        planName,
        
        /// <remarks/>
        planCode,
        
        /// <remarks/>
        planState,
        
        /// <remarks/>
        planDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelProjectLabelType {
        
        /// <remarks/>
        surfaceCoding,
        
        /// <remarks/>
        terrainCoding,
        
        /// <remarks/>
        infraCoding,
        
        /// <remarks/>
        proprietaryInfraCoding,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelRectPipeMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelRectStructMaterialType {
        
        /// <remarks/>
        puu,
        
        /// <remarks/>
        tiili,
        
        /// <remarks/>
        kivi,
        
        /// <remarks/>
        valurauta,
        
        /// <remarks/>
        teras,
        
        /// <remarks/>
        muovi,
        
        /// <remarks/>
        Betoni,
        
        /// <remarks/>
        muuMateriaali,
        
        /// <remarks/>
        alumiini,
        
        /// <remarks/>
        kupari,
        
        /// <remarks/>
        lyijy,
        
        /// <remarks/>
        haponkestavaTeras,
        
        /// <remarks/>
        ruostumatonTeras,
        
        /// <remarks/>
        harmaavalurauta,
        
        /// <remarks/>
        pallografiittivalurauta,
        
        /// <remarks/>
        asbestisementti,
        
        /// <remarks/>
        lasitettuSavi,
        
        /// <remarks/>
        PEH,
        
        /// <remarks/>
        PEL,
        
        /// <remarks/>
        PEM,
        
        /// <remarks/>
        PVC,
        
        /// <remarks/>
        lujitemuovi,
        
        /// <remarks/>
        kumi,
        
        /// <remarks/>
        bitumi,
        
        /// <remarks/>
        PE,
        
        /// <remarks/>
        maali,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        undefined,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelStaEquationLabelType {
        
        /// <remarks/>
        kmPostN,
        
        /// <remarks/>
        kmPostE,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum InframodelStructLabelType {
        
        /// <remarks/>
        structLabel,
        
        /// <remarks/>
        rimType,
        
        /// <remarks/>
        rimLoad,
        
        /// <remarks/>
        rimMaterial,
        
        /// <remarks/>
        rimDiameter,
        
        /// <remarks/>
        rimCenter,
        
        /// <remarks/>
        heightDeposit,
        
        /// <remarks/>
        volumeDeposit,
        
        /// <remarks/>
        constructionDate,
        
        /// <remarks/>
        renewalDate,
        
        /// <remarks/>
        renewalDesc,
        
        /// <remarks/>
        equipmentType,
        
        /// <remarks/>
        equipmentCode,
        
        /// <remarks/>
        equipmentDesc,
        
        /// <remarks/>
        infraCoding,
        
        /// <remarks/>
        infraCodingDesc,
        
        /// <remarks/>
        proprietaryInfraCoding,
        
        /// <remarks/>
        proprietaryInfraCodingDesc,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        PntList2D,
        
        /// <remarks/>
        PntList3D,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum ItemChoiceType1 {
        
        /// <remarks/>
        CircStruct,
        
        /// <remarks/>
        Connection,
        
        /// <remarks/>
        InletStruct,
        
        /// <remarks/>
        OutletStruct,
        
        /// <remarks/>
        RectStruct,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        Center,
        
        /// <remarks/>
        End,
        
        /// <remarks/>
        Feature,
        
        /// <remarks/>
        PI,
        
        /// <remarks/>
        Start,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum ItemsChoiceType1 {
        
        /// <remarks/>
        End,
        
        /// <remarks/>
        PI,
        
        /// <remarks/>
        Start,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        AdverseSE,
        
        /// <remarks/>
        BeginRunoffSta,
        
        /// <remarks/>
        BeginRunoutSta,
        
        /// <remarks/>
        EndofRunoutSta,
        
        /// <remarks/>
        Feature,
        
        /// <remarks/>
        FullSuperSta,
        
        /// <remarks/>
        FullSuperelev,
        
        /// <remarks/>
        RunoffSta,
        
        /// <remarks/>
        StartofRunoutSta,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IncludeInSchema=false)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.1", IsNullable=false)]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        BridgeElement,
        
        /// <remarks/>
        Classification,
        
        /// <remarks/>
        CrashData,
        
        /// <remarks/>
        DecisionSightDistance,
        
        /// <remarks/>
        Feature,
        
        /// <remarks/>
        Lanes,
        
        /// <remarks/>
        NoPassingZone,
        
        /// <remarks/>
        PlanFeature,
        
        /// <remarks/>
        Roadside,
        
        /// <remarks/>
        Speeds,
        
        /// <remarks/>
        TrafficVolume,
    }
}
