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
        OrientToObject
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
