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
    }
}
