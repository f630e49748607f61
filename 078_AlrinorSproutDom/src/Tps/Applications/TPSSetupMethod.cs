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
        StationSetupPlus,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        OrientateByHz,
        OrientateByHzAndHeight,
        OrientateByAngle,
        OrientateByCoordinates,
        OrientateBySolar,
        Shot,
        FreeStation,
        FullyAutomatic,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Default,
        Undefined
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
