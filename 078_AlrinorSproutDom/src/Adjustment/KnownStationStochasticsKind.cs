namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="KnownStationStochasticsKind"/>.
/// </summary>
public enum KnownStationStochasticsKind
{
        /// <summary>
        /// value="Free"
        /// </summary>
        Free = 0,

        /// <summary>
        /// value="InnerConstraints"
        /// </summary>
        InnerConstraints = 1,

        /// <summary>
        /// value="Constraints"
        /// </summary>
        Constraints = 2,

        /// <summary>
        /// value="Weighted"
        /// </summary>
        Weighted = 3,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        KnownStationsFreeAdjustment = 4,
        // Names that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        RequireUnchangedKnownStations = 5,
        Datum = 6,
        NA = 7,
        None = 8,
        PornouStochastics = 9,
        FullStochastics = 10

}

}
