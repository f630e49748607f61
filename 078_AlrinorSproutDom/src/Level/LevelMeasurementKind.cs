namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Unknown is zero, so an unset Kind reads as Unknown.
    /// </summary>
    public enum LevelMeasurementKind
    {
        Unknown,

        BacksightOne,

        BacksightTwo,

        ForesightOne,

        ForesightTwo,

        Intermediate,

        Setout,

        MeasureOnly,

        // A kind that 067's level line extensions name (a point both fore- and backsighted).
        TurningPoint,

        // Kinds that 081 (Alrinor.Sprout.Reporting) names in its level booking sheet.
        Backsight,
        Backsight_Setup,
        Foresight,
        Foresight_Closing,
        Intermediate_2Face,
        Intermediate_DiffLevel,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        IntermediateSight,
        IntermediateSightWithStaffboy,
        SecondBacksight,
        SecondForesight,

        // Names that 106's AlrinorXml import uses.
        LevelLine,
        Normal,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Instrument,
        None,
        ShortBacksight,
        ShortForesight,
        ShortIntermediate,
        Stakeout,
        Target,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Distance,
        HeightDifference,
        DeltaHeight,
        GpsForeSight,
        NotMeasured,
        ResultSetup,
        SideShot,
        BackSightHub,
        FrontSight,
        FrontSightHub,
        Point,
        SetupHeight,
        SingleStation,
        BackPoint,
        Postslash,
        ReducedBacksight,
        ReducedForesight,
        ReducedIntermediate,
        Slash,
        LeftBackSight,
        RightBackSight,
        LeftForeSight,
        RightForeSight,
        LeftSideShot,
        StandingPoint,
        Backwards,
        Forwards,
        User6,
        VirtualControlPoint
    }
}
