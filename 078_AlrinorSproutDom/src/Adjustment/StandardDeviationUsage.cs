namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="StandardDeviationUsage"/>.
/// </summary>
public enum StandardDeviationUsage
{
        /// <summary>
        /// value="Individual"
        /// </summary>
        Individual = 0,

        /// <summary>
        /// value="Use Defaults"
        /// </summary>
        UseDefaults = 1,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Control = 2,
        // Names that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        Estimated = 3,
        Baseline = 4,
        UseFixedValue = 5,
        UseRelativeValueLevelling = 6,
        UseStandardDeviations = 7,
        DoNotUseStandardDeviations = 8,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        UserDefined = 9

}

}
