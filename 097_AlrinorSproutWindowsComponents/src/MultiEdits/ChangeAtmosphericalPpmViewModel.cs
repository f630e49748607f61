using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// View model of the change atmospherical ppm view
    /// </summary>
    internal sealed class ChangeAtmosphericalPpmViewModel : ChangeScreen
    {
        private readonly EditAtmosphericPpmFlyoutViewModel editViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeAtmosphericalPpmViewModel"/> class.
        /// </summary>
        /// <param name="tpsMeasurement">The tps measurement.</param>
        /// <inheritdoc />
        public ChangeAtmosphericalPpmViewModel(ITPSMeasurement tpsMeasurement)
        {
            // The flyout edits the single measurement passed in. The provider passes only the
            // first measurement of the selection.
            this.editViewModel = new EditAtmosphericPpmFlyoutViewModel(tpsMeasurement);
            // The flyout is added to Items before ActivateItem, so the conductor already holds it
            // as a child when it is activated.
            this.Items.Add(this.editViewModel);
            ActivateItem(this.editViewModel);
        }

        /// <summary>
        /// Gets the edit view model.
        /// </summary>
        /// <value>
        /// The edit view model.
        /// </value>
        public EditAtmosphericPpmFlyoutViewModel EditViewModel
        {
            get
            {
                // The property name matches the ContentControl x:Name in the view, so
                // Caliburn.Micro binds the flyout to it by convention.
                return this.editViewModel;
            }
        }
    }
}
