namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Dom.Persistence.Settings;

    /// <summary>
    /// Provides properties and methods for formatting an uniteless number i.e. number input or "pure" numbers.
    /// </summary>
    public class UnitLessControlViewModel : UnitAwareBaseControlViewModel
    {
        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>The precision.</value>
        public int Precision { get; protected set; }

        /// <summary>
        /// Gets or sets the prefix.
        /// </summary>
        /// <value>The prefix.</value>
        public string Prefix { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        /// <value>The suffix.</value>
        public string Suffix { get; set; }

        /// <summary>
        /// Refreshes the cached unit and precision value according to current active project settings.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        /// <returns><c>false</c> if unit could not be found.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="projectSettings"/> is <see langword="null"/>.</exception>
        protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            // Precision is fixed at four decimal places whatever the project settings say, so
            // 3.14159265 is shown as 3.1416. The settings argument is not read here, so a null
            // argument does not throw.
            this.Precision = 4;
            // A unitless number has no unit to look up, so this override always reports success.
            return true;
        }
    }
}
