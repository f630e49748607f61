namespace Alrinor.Sprout.Dom.Data
{
    using System;

    /// <summary>
    /// Defines the kinds of data content.
    /// </summary>
    [Flags]
    public enum DataContentKind : ulong
    {
        /// <summary>
        /// The content is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Technical points.
        /// </summary>
        TechnicalPoints = 1,

        /// <summary>
        /// Building information models.
        /// </summary>
        Bim = 4,

        /// <summary>
        /// Coding.
        /// </summary>
        Coding = 8,

        /// <summary>
        /// Coordinate geometry.
        /// </summary>
        Cogo = 16,

        /// <summary>
        /// Coordinate systems.
        /// </summary>
        CoordinateSystems = 32,

        /// <summary>
        /// Features.
        /// </summary>
        Features = 64,

        /// <summary>
        /// GNSS data.
        /// </summary>
        Gnss = 128,

        /// <summary>
        /// GNSS raw data.
        /// </summary>
        GnssRawData = 256,

        /// <summary>
        /// Imaging data.
        /// </summary>
        Imaging = 512,

        /// <summary>
        /// Infrastructure data.
        /// </summary>
        Infrastructure = 1024,

        /// <summary>
        /// Level data.
        /// </summary>
        Level = 2048,

        /// <summary>
        /// Scanning data.
        /// </summary>
        Scanning = 4096,

        /// <summary>
        /// Stakeout data.
        /// </summary>
        Stakeout = 8192,

        /// <summary>
        /// TPS data.
        /// </summary>
        Tps = 16384,

        /// <summary>
        /// All content.
        /// </summary>
        All = ulong.MaxValue,

        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses (DBX import content choice).
        ExcludeReferencedGnssFiles = 32768,
        OnlyReferencedGnssFiles = 65536
    }
}
