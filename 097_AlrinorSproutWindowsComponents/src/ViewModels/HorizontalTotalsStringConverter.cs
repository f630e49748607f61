namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Shows totals side by side in one cell, such as used and available satellites.
    /// </summary>
    public static class HorizontalTotalsStringConverter
    {
        /// <summary>
        /// Stands between two totals, for example "8 / 12".
        /// </summary>
        public const string Divider = " / ";
    }
}
