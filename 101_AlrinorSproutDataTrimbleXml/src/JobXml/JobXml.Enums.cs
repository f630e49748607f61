#pragma warning disable 1591

namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public enum ItemsChoiceType4 {
        
        /// <remarks/>
        ActiveMapFilesRecord,
        
        /// <remarks/>
        AntennaRecord,
        
        /// <remarks/>
        ArcRecord,
        
        /// <remarks/>
        ArcSolutionRecord,
        
        /// <remarks/>
        AreaRecord,
        
        /// <remarks/>
        AtmosphereRecord,
        
        /// <remarks/>
        BackBearingRecord,
        
        /// <remarks/>
        BasmiviLorOptionsRecord,
        
        /// <remarks/>
        CalibrationCheckRecord,
        
        /// <remarks/>
        CalibrationPointRecord,
        
        /// <remarks/>
        CameraDesignRecord,
        
        /// <remarks/>
        CameraRecord,
        
        /// <remarks/>
        CameraRecord2,
        
        /// <remarks/>
        CogoTransformationRecord,
        
        /// <remarks/>
        ComputeAngleRecord,
        
        /// <remarks/>
        ComputeAreaRecord,
        
        /// <remarks/>
        ComputeAzimuthRecord,
        
        /// <remarks/>
        ComputeDistanceRecord,
        
        /// <remarks/>
        ContinuousParametersRecord,
        
        /// <remarks/>
        CoordinateSystemRecord,
        
        /// <remarks/>
        CorrectionsRecord,
        
        /// <remarks/>
        CustomEntityRecord,
        
        /// <remarks/>
        CustomTypeRecord,
        
        /// <remarks/>
        CustomXmlRecord,
        
        /// <remarks/>
        DatumRecord,
        
        /// <remarks/>
        EchoSounderConfigurationRecord,
        
        /// <remarks/>
        EllipsoidRecord,
        
        /// <remarks/>
        EndRoundRecord,
        
        /// <remarks/>
        EndRoundsRecord,
        
        /// <remarks/>
        EventStoreRecord,
        
        /// <remarks/>
        FeatureCodingRecord,
        
        /// <remarks/>
        FlightMissionRecord,
        
        /// <remarks/>
        GPSEquipmentRecord,
        
        /// <remarks/>
        HorizontalAdjustmentRecord,
        
        /// <remarks/>
        ImagePairRecord,
        
        /// <remarks/>
        ImageRecord,
        
        /// <remarks/>
        ImportDataBeginRecord,
        
        /// <remarks/>
        ImportDataEndRecord,
        
        /// <remarks/>
        InitialisationRecord,
        
        /// <remarks/>
        InstrumentRecord,
        
        /// <remarks/>
        InstrumentTiltCompensatorStatusRecord,
        
        /// <remarks/>
        InverseRecord,
        
        /// <remarks/>
        JobPropertiesRecord,
        
        /// <remarks/>
        LevelLoopCloseRecord,
        
        /// <remarks/>
        LevelLoopOpenRecord,
        
        /// <remarks/>
        LevelTestResultsRecord,
        
        /// <remarks/>
        LineRecord,
        
        /// <remarks/>
        LinkedFilesRecord,
        
        /// <remarks/>
        LocalTransformationRecord,
        
        /// <remarks/>
        MagneticSensorCalibrationRecord,
        
        /// <remarks/>
        MediaFileRecord,
        
        /// <remarks/>
        NTRIPDataSourceRecord,
        
        /// <remarks/>
        NoteRecord,
        
        /// <remarks/>
        PanoramaRecord,
        
        /// <remarks/>
        PhotoInstrumentRecord,
        
        /// <remarks/>
        PhotoStationRecord,
        
        /// <remarks/>
        PlaneDefinitionRecord,
        
        /// <remarks/>
        PointRecord,
        
        /// <remarks/>
        PostProcessRecord,
        
        /// <remarks/>
        ProjectionRecord,
        
        /// <remarks/>
        RTXRTKOffsetRecord,
        
        /// <remarks/>
        ReducedLevelDataRecord,
        
        /// <remarks/>
        ReferenceRecord,
        
        /// <remarks/>
        RoundsMeanTurnedAngleResiduals,
        
        /// <remarks/>
        RoverSurveyOptionsRecord,
        
        /// <remarks/>
        SBASOffsetRecord,
        
        /// <remarks/>
        ScanningRecord,
        
        /// <remarks/>
        StartRoundRecord,
        
        /// <remarks/>
        StartRoundsRecord,
        
        /// <remarks/>
        StationRecord,
        
        /// <remarks/>
        StationResiduals,
        
        /// <remarks/>
        SubdivideAreaRecord,
        
        /// <remarks/>
        SurveyEventRecord,
        
        /// <remarks/>
        SurveyStyleRecord,
        
        /// <remarks/>
        TargetRecord,
        
        /// <remarks/>
        TiltSensorCalibrationRecord,
        
        /// <remarks/>
        TimeZoneRecord,
        
        /// <remarks/>
        TraverseAdjustmentRecord,
        
        /// <remarks/>
        TraverseClosureRecord,
        
        /// <remarks/>
        TraverseDefinitionRecord,
        
        /// <remarks/>
        TriangleSolutionRecord,
        
        /// <remarks/>
        TunnelCrossSectionRecord,
        
        /// <remarks/>
        TunnelSetoutPointsRecord,
        
        /// <remarks/>
        TunnelSettingsRecord,
        
        /// <remarks/>
        UnitsRecord,
        
        /// <remarks/>
        VerticalAdjustmentRecord,
        
        /// <remarks/>
        VolumeRecord,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum RTXRTKoffsetSourceType {
        
        /// <remarks/>
        ComputedAtRover,
        
        /// <remarks/>
        UploadedToRover,
        
        /// <remarks/>
        ComputedAtBase,
        
        /// <remarks/>
        UploadedToBase,
        
        /// <remarks/>
        ComputedInController,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum adjustmentMethodType {
        
        /// <remarks/>
        Compass,
        
        /// <remarks/>
        Transit,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum angleUnitsType {
        
        /// <remarks/>
        DMSDegrees,
        
        /// <remarks/>
        DecimalDegrees,
        
        /// <remarks/>
        Gons,
        
        /// <remarks/>
        Mils,
        
        /// <remarks/>
        QuadrantBearings,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum antennaMeasType {
        
        /// <remarks/>
        Corrected,
        
        /// <remarks/>
        Raw,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum antennaMeasurementKey {
        
        /// <remarks/>
        Method0,
        
        /// <remarks/>
        Method1,
        
        /// <remarks/>
        Method2,
        
        /// <remarks/>
        Method3,
        
        /// <remarks/>
        Method4,
        
        /// <remarks/>
        Method5,
        
        /// <remarks/>
        Method6,
        
        /// <remarks/>
        Method7,
        
        /// <remarks/>
        Method8,
        
        /// <remarks/>
        Method9,
        
        /// <remarks/>
        BottomOfV10,
        
        /// <remarks/>
        LeverOfV10Extension,
        
        /// <remarks/>
        APC,
        
        /// <remarks/>
        Unknown,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum arcLayoutMethodType {
        
        /// <remarks/>
        PCDeflection,
        
        /// <remarks/>
        PIDeflection,
        
        /// <remarks/>
        TangentOffset,
        
        /// <remarks/>
        ChordOffset,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum arcMethodType {
        
        /// <remarks/>
        TwoPointsAndRadius,
        
        /// <remarks/>
        ArcLengthAndRadius,
        
        /// <remarks/>
        DeltaAngleAndRadius,
        
        /// <remarks/>
        IntersectionPointAndTangents,
        
        /// <remarks/>
        TwoPointsAndCenterPoint,
        
        /// <remarks/>
        ThreePoints,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum arcSolutionParamOneMethodType {
        
        /// <remarks/>
        Radius,
        
        /// <remarks/>
        Delta,
        
        /// <remarks/>
        DegreeArc,
        
        /// <remarks/>
        DegreeChord,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum arcSolutionParamTwoMethodType {
        
        /// <remarks/>
        Delta,
        
        /// <remarks/>
        Length,
        
        /// <remarks/>
        Chord,
        
        /// <remarks/>
        Tangent,
        
        /// <remarks/>
        External,
        
        /// <remarks/>
        MidOrdinate,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum areaEntityElementType {
        
        /// <remarks/>
        Line,
        
        /// <remarks/>
        Arc,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum areaUnitsType {
        
        /// <remarks/>
        SquareMetres,
        
        /// <remarks/>
        SquareMiles,
        
        /// <remarks/>
        SquareFeet,
        
        /// <remarks/>
        SquareUSSurveyFeet,
        
        /// <remarks/>
        Acres,
        
        /// <remarks/>
        Hectares,
        
        /// <remarks/>
        SquareYards,
        
        /// <remarks/>
        SquareUSSurveyYards,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum attributeType {
        
        /// <remarks/>
        Numeric,
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Menu,
        
        /// <remarks/>
        Date,
        
        /// <remarks/>
        Time,
        
        /// <remarks/>
        File,
        
        /// <remarks/>
        Integer,
        
        /// <remarks/>
        Photo,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum azimuthFormatType {
        
        /// <remarks/>
        Azimuth,
        
        /// <remarks/>
        QuadrantBearings,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum azimuthOriginAtType {
        
        /// <remarks/>
        Equator,
        
        /// <remarks/>
        ProjectionCentre,
        
        // Name that the export of another schema version uses.
        FinalLine_SkewNormal,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum azimuthType {
        
        /// <remarks/>
        Grid,
        
        /// <remarks/>
        Magnetic,
        
        /// <remarks/>
        Local,
        
        /// <remarks/>
        WGS84,
        
        /// <remarks/>
        Sun,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum booleanType {
        
        /// <remarks/>
        @true,
        
        /// <remarks/>
        @false,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum calibDimensionType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0D")]
        Item0D,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1D")]
        Item1D,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2D")]
        Item2D,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3D")]
        Item3D,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum calibrationObservationType {
        
        /// <remarks/>
        TopoPoint,
        
        /// <remarks/>
        KinematicPoint,
        
        /// <remarks/>
        RapidPoint,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum checkResultType {
        
        /// <remarks/>
        NotPerformed,
        
        /// <remarks/>
        InProgress,
        
        /// <remarks/>
        CompleteOk,
        
        /// <remarks/>
        CompleteFail,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum circularObjectMethodType {
        
        /// <remarks/>
        BisectTangents,
        
        /// <remarks/>
        CenterPlusTangent,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum classificationType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Check,
        
        /// <remarks/>
        BackSight,
        
        /// <remarks/>
        Stakeout,
        
        /// <remarks/>
        Construction,
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        MTA,
        
        /// <remarks/>
        Adjusted,
        
        /// <remarks/>
        Averaged,
        
        /// <remarks/>
        Control,
        
        /// <remarks/>
        ForeSight,
        
        /// <remarks/>
        SideShot,
        
        /// <remarks/>
        NetworkAdjusted,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum closureStatusType {
        
        /// <remarks/>
        NotAdjusted,
        
        /// <remarks/>
        Closed,
        
        /// <remarks/>
        Adjusted,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum cogoTranslationMethodType {
        
        /// <remarks/>
        EnteredDeltas,
        
        /// <remarks/>
        TwoPoints,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum computeAzimuthMethodType {
        
        /// <remarks/>
        BetweenTwoPoints,
        
        /// <remarks/>
        BisectedAzimuths,
        
        /// <remarks/>
        BisectedCorner,
        
        /// <remarks/>
        AzimuthPlusTurnedAngle,
        
        /// <remarks/>
        AzimuthToLineOffset,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum computeDistMethodType {
        
        /// <remarks/>
        BetweenTwoPoints,
        
        /// <remarks/>
        BetweenPointAndLine,
        
        /// <remarks/>
        BetweenPointAndArc,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum constOffsetAppliedType {
        
        /// <remarks/>
        Horizontal,
        
        /// <remarks/>
        Slope,
        
        /// <remarks/>
        SlopePrevious,
        
        /// <remarks/>
        SlopeNext,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum constVertOffsetAppliedType {
        
        /// <remarks/>
        PerpendicularToElement,
        
        /// <remarks/>
        Vertically,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum contOffsetType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        One,
        
        /// <remarks/>
        Two,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum contTriggerMethodType {
        
        /// <remarks/>
        Distance,
        
        /// <remarks/>
        Time,
        
        /// <remarks/>
        DistanceAndTime,
        
        /// <remarks/>
        DistanceOrTime,
        
        /// <remarks/>
        StopAndGo,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum coordOrderType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("North-East-Elevation")]
        NorthEastElevation,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("East-North-Elevation")]
        EastNorthElevation,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Y-X-Z")]
        YXZ,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("X-Y-Z")]
        XYZ,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum coordinateType {
        
        /// <remarks/>
        Null,
        
        /// <remarks/>
        WGS84,
        
        /// <remarks/>
        Local,
        
        /// <remarks/>
        UncalibratedLocal,
        
        /// <remarks/>
        Grid,
        
        /// <remarks/>
        LocalTransformedGrid,
        
        /// <remarks/>
        GridDeltas,
        
        /// <remarks/>
        ECEF,
        
        /// <remarks/>
        ECEFGround,
        
        /// <remarks/>
        ECEFDeltas,
        
        /// <remarks/>
        ECEFGroundDeltas,
        
        /// <remarks/>
        Polar,
        
        /// <remarks/>
        Ground,
        
        /// <remarks/>
        UnorientedPolar,
        
        /// <remarks/>
        Oriented,
        
        /// <remarks/>
        RawCircle,
        
        /// <remarks/>
        Corrected,
        
        /// <remarks/>
        LaserOffset,
        
        /// <remarks/>
        StationOffset,
        
        /// <remarks/>
        MTA,
        
        /// <remarks/>
        MGRS,
        
        /// <remarks/>
        AsStored,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum datumType {
        
        /// <remarks/>
        NoDatum,
        
        /// <remarks/>
        SevenParameter,
        
        /// <remarks/>
        ThreeParameter,
        
        /// <remarks/>
        GridDatum,
        
        /// <remarks/>
        RTCMGrid,
        
        // Names that the import and export of another schema version use.
        TemplatedFile,
        VertCorr,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum defineElevationMethodType {
        
        /// <remarks/>
        ElevationSlopeFromPoint,
        
        /// <remarks/>
        ElevationDeltaFromPoint,
        
        /// <remarks/>
        ElevationSlopeFromLine,
        
        /// <remarks/>
        ElevationDeltaFromLine,
        
        /// <remarks/>
        ElevationSlopeFromArc,
        
        /// <remarks/>
        ElevationDeltaFromArc,
        
        /// <remarks/>
        ElevationSlopeFromAlignment,
        
        /// <remarks/>
        ElevationDeltaFromAlignment,
        
        /// <remarks/>
        ElevationSlopeFromString,
        
        /// <remarks/>
        ElevationDeltaFromString,
        
        /// <remarks/>
        ElevationKeyIn,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum denmarkAreaType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Zeeland,
        
        /// <remarks/>
        Jutland,
        
        /// <remarks/>
        Bornholm,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum directionAlongLineType {
        
        /// <remarks/>
        InFromStart,
        
        /// <remarks/>
        OutFromStart,
        
        /// <remarks/>
        InFromEnd,
        
        /// <remarks/>
        OutFromEnd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum directionType {
        
        /// <remarks/>
        Right,
        
        /// <remarks/>
        Left,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum distDisplayType {
        
        /// <remarks/>
        Grid,
        
        /// <remarks/>
        Ground,
        
        /// <remarks/>
        Ellipsoid,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum distUnitsType {
        
        /// <remarks/>
        Metres,
        
        /// <remarks/>
        InternationalFeet,
        
        /// <remarks/>
        USSurveyFeet,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum distanceDisplayType {
        
        /// <remarks/>
        GridDistance,
        
        /// <remarks/>
        GroundDistance,
        
        /// <remarks/>
        EllipsoidDistance,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum distanceType {
        
        /// <remarks/>
        Grid,
        
        /// <remarks/>
        Ground,
        
        /// <remarks/>
        Ellipsoid,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum entityType {
        
        /// <remarks/>
        Line,
        
        /// <remarks/>
        Arc,
        
        /// <remarks/>
        Road,
        
        /// <remarks/>
        Alignment,
        
        /// <remarks/>
        Tunnel,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum errorDistributionType {
        
        /// <remarks/>
        ProportionalToDistance,
        
        /// <remarks/>
        EqualProportions,
        
        /// <remarks/>
        None,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum faceType {
        
        /// <remarks/>
        FaceNull,
        
        /// <remarks/>
        Face1,
        
        /// <remarks/>
        Face2,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum gpsSurveyType {
        
        /// <remarks/>
        RealTime,
        
        /// <remarks/>
        PostProcess,
        
        /// <remarks/>
        Infill,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum gradeUnitsType {
        
        /// <remarks/>
        Percentage,
        
        /// <remarks/>
        RatioRiseRun,
        
        /// <remarks/>
        RatioRunRise,
        
        /// <remarks/>
        Angle,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum gridOrientType {
        
        /// <remarks/>
        IncreasingNorthEast,
        
        /// <remarks/>
        IncreasingSouthWest,
        
        /// <remarks/>
        IncreasingNorthWest,
        
        /// <remarks/>
        IncreasingSouthEast,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum horizAdjType {
        
        /// <remarks/>
        NoAdjustment,
        
        /// <remarks/>
        PlaneAdjustment,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum horizontalOffsetMethodType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Tangential to master")]
        Tangentialtomaster,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Tangential to substring")]
        Tangentialtosubstring,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum imageType {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        HDRCombined,
        
        /// <remarks/>
        HDRMulti,
        
        /// <remarks/>
        Plummet,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum initEventType {
        
        /// <remarks/>
        GainedInitialisation,
        
        /// <remarks/>
        LostInitialisation,
        
        /// <remarks/>
        FailedInitialisation,
        
        /// <remarks/>
        BadInitialisation,
        
        /// <remarks/>
        HighRMS,
        
        /// <remarks/>
        GoodRMS,
        
        /// <remarks/>
        UserCancelled,
        
        /// <remarks/>
        RTKInitialised,
        
        /// <remarks/>
        RTKNotInitialised,
        
        /// <remarks/>
        SucceededInit,
        
        /// <remarks/>
        RTXConverged,
        
        /// <remarks/>
        RTXNotConverged,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum initialisationType {
        
        /// <remarks/>
        Plate,
        
        /// <remarks/>
        KnownPoint,
        
        /// <remarks/>
        NewPoint,
        
        /// <remarks/>
        OnTheFly,
        
        /// <remarks/>
        ResetRTK,
        
        /// <remarks/>
        ResetSVTracking,
        
        /// <remarks/>
        Null,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum instTargetMeasurementMethodType {
        
        /// <remarks/>
        TrueHeight,
        
        /// <remarks/>
        BottomNotch,
        
        /// <remarks/>
        BottomOfV10,
        
        /// <remarks/>
        LeverOfV10Extension,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum instrumentType {
        
        /// <remarks/>
        Terrestrial,
        
        /// <remarks/>
        Aerial,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("V10 Camera")]
        V10Camera,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum latLongUnitsType {
        
        /// <remarks/>
        DMSDegrees,
        
        /// <remarks/>
        DecimalDegrees,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum lensModelType {
        
        /// <remarks/>
        Rectilinear,
        
        /// <remarks/>
        FTheta,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum levelLoopMethodType {
        
        /// <remarks/>
        BF,
        
        /// <remarks/>
        BFFB,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum levelMethodType {
        
        /// <remarks/>
        SingleWireLeveling,
        
        /// <remarks/>
        ThreeWireLeveling,
        
        /// <remarks/>
        ElectronicLevel,
        
        /// <remarks/>
        TrigLeveling,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum levelPointType {
        
        /// <remarks/>
        UndefinedPointType,
        
        /// <remarks/>
        TurningPoint,
        
        /// <remarks/>
        BenchMark,
        
        /// <remarks/>
        SideShot,
        
        /// <remarks/>
        PegTest,
        
        /// <remarks/>
        Stakeout,
        
        /// <remarks/>
        ControlBenchMark,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum lineMethodType {
        
        /// <remarks/>
        TwoPoints,
        
        /// <remarks/>
        BearingAndDistance,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum localSiteType {
        
        /// <remarks/>
        Grid,
        
        /// <remarks/>
        KeyedInGroundScaleFactor,
        
        /// <remarks/>
        CalculatedGroundScaleFactor,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum loggingDeviceType {
        
        /// <remarks/>
        HandHeld,
        
        /// <remarks/>
        Receiver,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum magneticCalibrationDeviceType {
        
        /// <remarks/>
        V10ImagingRover,
        
        /// <remarks/>
        GNSSReceiver,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum magneticSensorCalibDimensionType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2D")]
        Item2D,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3D")]
        Item3D,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum measurementModeType {
        
        /// <remarks/>
        Fine,
        
        /// <remarks/>
        Coarse,
        
        /// <remarks/>
        Track,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5mm")]
        Item5mm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10mm")]
        Item10mm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("20mm")]
        Item20mm,
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        AveragedTrack,
        
        /// <remarks/>
        Null,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum miningAutostakeMethodType {
        
        /// <remarks/>
        AutostakeCenterline,
        
        /// <remarks/>
        AutostakeGradeline,
        
        /// <remarks/>
        AutostakeLaserline,
        
        /// <remarks/>
        AutostakeBlasthole,
        
        /// <remarks/>
        AutostakePivotpoint,
        
        /// <remarks/>
        AutostakeProjectline,
        
        /// <remarks/>
        AutostakeLaserlineFromCenterline,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum monitorStatusType {
        
        /// <remarks/>
        NotMonitored,
        
        /// <remarks/>
        MonitorFailed,
        
        /// <remarks/>
        MonitorOK,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum offsetDirectionType {
        
        /// <remarks/>
        Right,
        
        /// <remarks/>
        Left,
        
        /// <remarks/>
        Out,
        
        /// <remarks/>
        In,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum photoStationType {
        
        /// <remarks/>
        RawSensorValues,
        
        /// <remarks/>
        AzimuthOnly,
        
        /// <remarks/>
        FullOrientation,
        
        /// <remarks/>
        StandardResection,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum pointCreationType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Coordinates,
        
        /// <remarks/>
        FourPointIntersection,
        
        /// <remarks/>
        FromABaseline,
        
        /// <remarks/>
        BearingAndDistanceFromAPoint,
        
        /// <remarks/>
        BearingDistancePointIntersection,
        
        /// <remarks/>
        BearingVerticalPlaneIntersection,
        
        /// <remarks/>
        BearingDistanceIntersection,
        
        /// <remarks/>
        BearingBearingIntersection,
        
        /// <remarks/>
        DistanceDistanceIntersection,
        
        /// <remarks/>
        ProjectPointToArc,
        
        /// <remarks/>
        GpsStaticObservation,
        
        /// <remarks/>
        GpsFastStaticObservation,
        
        /// <remarks/>
        GpsRTKControlPoint,
        
        /// <remarks/>
        GpsRTKQuickMark,
        
        /// <remarks/>
        Gps2PointOffset,
        
        /// <remarks/>
        Gps4PointIntersection,
        
        /// <remarks/>
        GpsCheckShot,
        
        /// <remarks/>
        GpsLoggingInitialisation,
        
        /// <remarks/>
        GpsStakeOutObservation,
        
        /// <remarks/>
        GpsCalibrationPoint,
        
        /// <remarks/>
        GpsSingleAutonomousPoint,
        
        /// <remarks/>
        GpsAverageAutonomousPoint,
        
        /// <remarks/>
        GpsContinuousDistancePoint,
        
        /// <remarks/>
        GpsContinuousTimePoint,
        
        /// <remarks/>
        GpsContinuousDistanceAndTimePoint,
        
        /// <remarks/>
        GpsContinuousDistanceOrTimePoint,
        
        /// <remarks/>
        GpsContinuousStopAndGoPt,
        
        /// <remarks/>
        GpsContinuousOffsetPointOne,
        
        /// <remarks/>
        GpsContinuousOffsetPointTwo,
        
        /// <remarks/>
        GpsContinuousOffsetLeftPoint,
        
        /// <remarks/>
        GpsContinuousOffsetRightPoint,
        
        /// <remarks/>
        CogoCalculated,
        
        /// <remarks/>
        AlignmentOffsetCalculated,
        
        /// <remarks/>
        AzimuthOnly,
        
        /// <remarks/>
        AngleOnly,
        
        /// <remarks/>
        AnglesOnly,
        
        /// <remarks/>
        HorizontalAngleOnly,
        
        /// <remarks/>
        DirectReading,
        
        /// <remarks/>
        AverageMeasurements,
        
        /// <remarks/>
        AngleOffset,
        
        /// <remarks/>
        HorizontalAngleOffset,
        
        /// <remarks/>
        VerticalAngleOffset,
        
        /// <remarks/>
        DistanceOffset,
        
        /// <remarks/>
        DualPrismOffset,
        
        /// <remarks/>
        CircularObject,
        
        /// <remarks/>
        RemoteObject,
        
        /// <remarks/>
        RemoteObjectBasePoint,
        
        /// <remarks/>
        MatchedPair,
        
        /// <remarks/>
        MatchedPairHidden,
        
        /// <remarks/>
        MeanTurnedAngle,
        
        /// <remarks/>
        MeanTurnedAngleHidden,
        
        /// <remarks/>
        Resection,
        
        /// <remarks/>
        LaserOffset,
        
        /// <remarks/>
        CopiedPoint,
        
        /// <remarks/>
        FromBase,
        
        /// <remarks/>
        TraverseAdjusted,
        
        /// <remarks/>
        TurnedAngleAndDistance,
        
        /// <remarks/>
        ReflineSetup,
        
        /// <remarks/>
        LevelObservation,
        
        /// <remarks/>
        ReducedLevelObservation,
        
        /// <remarks/>
        FromABaselineWithErrorDistribution,
        
        /// <remarks/>
        ProjectPointToLine,
        
        /// <remarks/>
        ProjectPointToLineDefinedByAzimuth,
        
        /// <remarks/>
        PhotogrammetryIntersection,
        
        /// <remarks/>
        GpsTiltCompensatedPoint,
        
        /// <remarks/>
        PointOnPlane,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum positionStoreType {
        
        /// <remarks/>
        StoreAsPositions,
        
        /// <remarks/>
        StoreAsVectors,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum precisionsSourceType {
        
        /// <remarks/>
        UserEntered,
        
        /// <remarks/>
        FromInstrument,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum pressUnitsType {
        
        /// <remarks/>
        MilliBar,
        
        /// <remarks/>
        InchHg,
        
        /// <remarks/>
        mmHg,
        
        /// <remarks/>
        MiliBar = 0,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum pressureDetailsFromType {
        
        /// <remarks/>
        KeyedIn,
        
        /// <remarks/>
        ReadFromInstrument,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum prismType {
        
        /// <remarks/>
        SSeries360Prism,
        
        /// <remarks/>
        SSeriesTraversePrism,
        
        /// <remarks/>
        Small318mmTiltablePrism,
        
        /// <remarks/>
        Large635mmTiltablePrism,
        
        /// <remarks/>
        MiniPrism,
        
        /// <remarks/>
        SuperPrism,
        
        /// <remarks/>
        CustomPrism,
        
        /// <remarks/>
        VXSSeriesMultiTrack,
        
        /// <remarks/>
        DRTarget,
        
        /// <remarks/>
        R10_360Prism,
        
        /// <remarks/>
        ActiveTrack360,
        
        /// <remarks/>
        UnknownPrism,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum projectionType {
        
        /// <remarks/>
        NoProjection,
        
        /// <remarks/>
        ScaleOnly,
        
        /// <remarks/>
        Plane,
        
        /// <remarks/>
        Mercator,
        
        /// <remarks/>
        TransverseMercator,
        
        /// <remarks/>
        UniversalTransverseMercator,
        
        /// <remarks/>
        Lambert1Parallel,
        
        /// <remarks/>
        Lambert2Parallel,
        
        /// <remarks/>
        ObliqueMercatorAngle,
        
        /// <remarks/>
        ObliqueConformalCylindrical,
        
        /// <remarks/>
        ObliqueStereographic,
        
        /// <remarks/>
        PolarStereographic,
        
        /// <remarks/>
        RDStereographic,
        
        /// <remarks/>
        AlbersEqualAreaConic,
        
        /// <remarks/>
        CassiniSoldner,
        
        /// <remarks/>
        Krovak,
        
        /// <remarks/>
        NewZealandMapGrid,
        
        /// <remarks/>
        UnitedKingdomNationalGrid,
        
        /// <remarks/>
        Denmark,
        
        /// <remarks/>
        HungarianEOV,
        
        /// <remarks/>
        StereographicDouble,
        
        /// <remarks/>
        RSO,
        
        /// <remarks/>
        UPSNorth,
        
        /// <remarks/>
        UPSSouth,
        
        /// <remarks/>
        ProjectionGrid,
        
        /// <remarks/>
        SnakeGrid,
        
        /// <remarks/>
        SCAPICustom,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum qualityWarningType {
        
        /// <remarks/>
        NotSupported,
        
        /// <remarks/>
        NotCalibrated,
        
        /// <remarks/>
        NotChecked,
        
        /// <remarks/>
        Yes,
        
        /// <remarks/>
        No,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum quickReleaseAdaptorType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        OnePiece,
        
        /// <remarks/>
        TwoPiece,
        
        /// <remarks/>
        Custom,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum referenceFrameType {
        
        /// <remarks/>
        ITRF2008,
        
        /// <remarks/>
        Undefined,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    public enum remoteTargetIDType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
    }
}

#pragma warning restore 1591
