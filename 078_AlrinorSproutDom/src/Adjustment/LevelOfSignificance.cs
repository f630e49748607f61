namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="LevelOfSignificance"/>.
/// </summary>
public enum LevelOfSignificance
{
        /// <summary>
        /// value="Alpha01"
        /// </summary>
        Alpha01 = 0,

        /// <summary>
        /// value="Alpha10"
        /// </summary>
        Alpha10 = 1,

        /// <summary>
        /// value="Alpha50"
        /// </summary>
        Alpha50 = 2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        FivePercent = 3,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        LevelOfSignificance_0_1_percent = 4,
        LevelOfSignificance_1_percent = 5,
        LevelOfSignificance_5_percent = 6,
        // Name that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        Minimum = 7

}

}
