namespace Alrinor.Sprout.Dom.Adjustment

{
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="TTestKind"/>.
/// </summary>
public enum TTestKind
{
        /// <summary>
        /// value="Undefined"
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// value="XY"
        /// </summary>
        XY = 1,

        /// <summary>
        /// value="XYZ"
        /// </summary>
        XYZ = 2,

        /// <summary>
        /// value="GNSSBaseline"
        /// </summary>
        GNSSBaseline = 3,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        ok = 4

}

}
