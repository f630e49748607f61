namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication</para>
    /// </summary>
    public enum TPSTraverseBalanceMethod
    {
        /// <summary>
        /// Undefined is the zero default; None and NoDistribution are distinct members with
        /// different values.
        /// </summary>
        Undefined,
        None,
        Equally,
        ByDistance,
        NoDistribution,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Complete,
        Height,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Default,
        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Sideshot,
        Stationwise,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        DownhillStationFirst,
        DownhillStation,
        DownhillStationPerse,
        DownhillPoint,
        UphillStationFirst,
        UphillStation,
        UphillStationPerse,
        UphillPoint,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Compass,
        CompensatedAngles,
        Distributed,
        NoAngleDistribution,
        NoHeightDistribution,
        Proportional,
        Transit,
        Weighted,
        Bowditch,
        Stephens
    }
} // namespace Alrinor.Sprout.Dom.Tps.Applications
