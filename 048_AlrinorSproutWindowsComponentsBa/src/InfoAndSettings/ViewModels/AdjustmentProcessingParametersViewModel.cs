namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;

    /// <summary>
    ///   Contains the settings for the adjustment processing.
    /// </summary>
    public sealed class AdjustmentProcessingParametersViewModel : Conductor<Screen>.Collection.AllActive, ISettingGroup
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="AdjustmentProcessingParametersViewModel" /> class.
        /// </summary>
        internal AdjustmentProcessingParametersViewModel()
        {
            this.DisplayName = Resources.AdjustmentParameterView_Header_AdjustmentParameters;
            // The key names an image resource looked up elsewhere, so renaming it here requires
            // renaming the resource too.
            this.DisplayImageKey = "AdjustmentConfigurationIcon";

            // Created once and never reassigned outside this class, so bindings to this property
            // stay valid.
            this.AdjustmentParameter = new AdjustmentParameterViewModel();
            // Added to Items so the AllActive conductor activates and deactivates this child along
            // with the group; the property alone would not be conducted.
            this.Items.Add(this.AdjustmentParameter);
        }

        /// <summary>
        ///   Gets the AdjustmentParameterViewModel
        /// </summary>
        public AdjustmentParameterViewModel AdjustmentParameter { get; private set; }
    }
}
