namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Where the orientation azimuth of a TPS setup comes from.
    /// </summary>
    public enum OrientationAzimuthSource
    {
        Unknown = 0,
        Setup = 1,
        TargetedSetup = 2,
        AdjustedTraverse = 3,
        AdjustedLeastSquare = 4,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Compass = 5
    }
}
