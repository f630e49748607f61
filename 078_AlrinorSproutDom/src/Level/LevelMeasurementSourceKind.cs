namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Unknown is zero, so an unset SourceKind reads as Unknown.
    /// </summary>
    public enum LevelMeasurementSourceKind
    {
        Unknown,

        Measured,

        UserEntered,

        // Names that 106's AlrinorXml import uses.
        Probagated,
        Manual,
        Manually,
        Totally,
        Auto,
        InputManual
    }
}
