namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Defines a gsi content kind.
    /// </summary>
    public enum GsiContentKind
    {
        /// <summary>
        /// Not defined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The row id.
        /// </summary>
        RowId,

        /// <summary>
        /// The point id.
        /// </summary>
        PointId,

        /// <summary>
        /// The instrument type used to meausre the point(s).
        /// </summary>
        InstrumentType,

        /// <summary>
        /// The simple time format.
        /// </summary>
        SimpleTimeFormat,

        /// <summary>
        /// The line extended time format.
        /// </summary>
        ExtendedTimeFormat,

        /// <summary>
        /// The horizontal observed circle value in radians.
        /// </summary>
        HorizontalAngle,

        /// <summary>
        /// The vertical observed circle value in radians.
        /// </summary>
        VerticalAngle,

        /// <summary>
        /// The plate orientation correction value in radians.
        /// </summary>
        Orientation,

        /// <summary>
        /// The slope distance without geometric ppm in metres
        /// </summary>
        SlopeDistance,

        /// <summary>
        /// The horizontal distance without geometric ppm in metres
        /// </summary>
        HorizontalDistance,

        /// <summary>
        /// The height difference between two points in metres.
        /// </summary>
        HeightDifference,

        /// <summary>
        /// The total PPM correction in parts per million.
        /// </summary>
        TotalPpm,

        /// <summary>
        /// The reflector constant in metres.
        /// </summary>
        ReflectorConstant,

        /// <summary>
        /// The code id.
        /// </summary>
        CodeId,

        /// <summary>
        /// The code attribute 1.
        /// </summary>
        CodeAttribute1,

        /// <summary>
        /// The code attribute 2..
        /// </summary>
        CodeAttribute2,

        /// <summary>
        /// The code attribute 3.
        /// </summary>
        CodeAttribute3,

        /// <summary>
        /// The code attribute 4.
        /// </summary>
        CodeAttribute4,

        /// <summary>
        /// The code attribute 5.
        /// </summary>
        CodeAttribute5,

        /// <summary>
        /// The code attribute 6.
        /// </summary>
        CodeAttribute6,

        /// <summary>
        /// The code attribute 7.
        /// </summary>
        CodeAttribute7,

        /// <summary>
        /// The code attribute 8.
        /// </summary>
        CodeAttribute8,

        /// <summary>
        /// The coordinate easting read as string.
        /// </summary>
        Easting,

        /// <summary>
        /// The coordinate northing read as string.
        /// </summary>
        Northing,

        /// <summary>
        /// The coordinate height read as string.
        /// </summary>
        Height,

        /// <summary>
        /// The reflector height.
        /// </summary>
        ReflectorHeight,

        /// <summary>
        /// The instrument height.
        /// </summary>
        InstrumentHeight,

        /// <summary>
        /// The point spezific ppm correction read as string.
        /// </summary>
        Ppm,

        /// <summary>
        /// The point annotation 1.
        /// </summary>
        Annotation1,

        /// <summary>
        /// The point annotation 2.
        /// </summary>
        Annotation2,

        /// <summary>
        /// The point annotation 3.
        /// </summary>
        Annotation3,

        /// <summary>
        /// The point annotation 4.
        /// </summary>
        Annotation4,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        AirPressureValue = 1,
        AntennaHeight = 2,
        AtmosphericCorrectionUsed = 3,
        DirectionHorizontalCircle = 4,
        EastingNorthingEasting = 5,
        EastingNorthingNorthing = 6,
        GsiTemplate = 7,
        HorizontalCircleReading = 8,
        HorizontalCorrectionBottom = 9,
        HorizontalCorrectionLeft = 10,
        HorizontalCorrectionRight = 11,
        HorizontalCorrectionTop = 12,
        InstrumentName = 13,
        InstrumentSerialNumber = 14,
        InstrumentSetupAirPressureValue = 15,
        InstrumentSetupHeight = 16,
        InstrumentSetupPpmCorrectionValue = 17,
        InstrumentSetupTemperatureValue = 18,
        InstrumentTiltCorrection = 19,
        None = 20,
        PointIdentifier = 21,
        PointNumber = 22,
        PpmCorrectionFlag = 23,
        PpmCorrectionValue = 24,
        RelativeHumidityValue = 25,
        ShotMeasurementDate = 26,
        SlopeDistanceMinMax2DMinusSDTolerance = 27,
        SlopeDistanceMinimumShotRange = 28,
        SlopeDistanceSlopeCorrected = 29,
        TemperatureValue = 30,
        VerticalCircleReading = 31,
        ATmosPressure = 32,
        Accuracy = 33,
        Air_Temp = 34,
        Code = 35,
        H = 36,
        HorzAngle = 37,
        MeasureMode = 38,
        OffsetAngle = 39,
        OffsetDist = 40,
        Pid = 41,
        PlusCenter = 42,
        ReductorConstant = 43,
        RefDist = 44,
        RefHeight = 45,
        SearchResult = 46,
        SlopeDist = 47,
        StationH = 48,
        StationID = 49,
        StationX = 50,
        StationY = 51,
        Target = 52,
        TargetHeight = 53,
        TimeStamp = 54,
        VertAngle = 55,
        X = 56,
        Y = 57,
        x_None = 58
    }
}
