namespace Alrinor.Sprout.Dom.Tps.Applications
{
    public enum TPSSetupMethod
    {
        /// <summary>
        /// Unknown is zero, so a setup method that is never assigned reads as Unknown.
        /// </summary>
        Unknown,
        SetOrientation,
        KnownBacksight,
        Resection,
        ResectionHelmert,
        MultipleBacksights,
        HeightTransfer,
        LocalResection,
        OrientToObject,

        // Names that 088 (Alrinor.Sprout.Geomatics.Imaging) uses.
        Known,
        Manual,
        Orientation,
        NotKnown,
        Orthogonal,
        Atmosphere,
        Traverse,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        ReflineSetup,
        ResectionWithTargetHeight,
        StationSetupPlus
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
