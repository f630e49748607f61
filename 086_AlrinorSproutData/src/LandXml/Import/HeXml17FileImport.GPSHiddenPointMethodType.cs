namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using System.Linq;

    /// <summary>
    /// Implements the <see cref="LandXml12FileImport" />
    /// that builds up the domain aware DOM from the given file using the
    /// HeXml 1.7 schema.
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Enumerations

        /// <summary>
        /// Hidden-point methods for satellite positioning, with explicit integer values. Keep each
        /// value fixed, since it may be matched against stored numbers; a new method must take a
        /// new value rather than shift existing ones.
        /// </summary>
        private enum GPSHiddenPointMethodType : int
        {
            BearingAndDistance = 0,
            BackwardBearingAndDistance = 1,
            DoubleBearing = 2,
            DoubleDistance = 3,
            ChainageAndOffset = 4,
            /// <summary>
            /// Fallback member placed after all real methods; any new method needs its own value.
            /// </summary>
            Unknown = 5
        }

        #endregion
    }
}
