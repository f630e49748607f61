namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="PowerOfTest"/>.
/// </summary>
public enum PowerOfTest
{
        /// <summary>
        /// value="Beta70"
        /// </summary>
        Beta70 = 0,

        /// <summary>
        /// value="Beta80"
        /// </summary>
        Beta80 = 1,

        /// <summary>
        /// value="Beta90"
        /// </summary>
        Beta90 = 2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        PointOrTwoTailed = 3,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Percent0010,
        // Name that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        Minimum

}

}
