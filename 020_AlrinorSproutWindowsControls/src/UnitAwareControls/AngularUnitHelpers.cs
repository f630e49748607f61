namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Helpers for angular units.
    /// </summary>
    internal static class AngularUnitHelpers
    {
        /// <summary>
        /// Gets whether a unit shows degrees (or gons), minutes and seconds.
        /// </summary>
        /// <param name="unit">The angular unit.</param>
        /// <returns><c>true</c> for the sexagesimal units.</returns>
        public static bool IsSexagesimal(AngularUnit unit)
        {
            return unit == AngularUnit.DecimalDMS || unit == AngularUnit.H360 || unit == AngularUnit.GONSexagesimal;
        }
    }
}
