namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="ParameterUsage"/>.
/// </summary>
public enum ParameterUsage
{
        /// <summary>
        /// value="Ignore"
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// value="Compute"
        /// </summary>
        Compute = 1,

        /// <summary>
        /// value="Use"
        /// </summary>
        Use = 2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        FixedToZero = 3,
        // Names that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        Fixed = 4,
        Weighted = 5,
        Approximate = 6,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Free = 7,
        // Names that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        None = 8,
        Unknown = 9

}

}
