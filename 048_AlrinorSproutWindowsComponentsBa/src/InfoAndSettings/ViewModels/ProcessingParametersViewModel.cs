/*
 * Groups the level, TPS and GNSS parameter screens into one backstage setting group. Because the
 * conductor is AllActive, all three child screens are activated and deactivated together with the
 * group, not one at a time.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;

    using Properties;

    /// <summary>
    ///     Backstage view model for processing parameters.
    /// </summary>
    public sealed class ProcessingParametersViewModel : Conductor<Screen>.Collection.AllActive, ISettingGroup
    {
        #region Constructors and Destructors

        /// <summary>
        /// Internal, so only code in this assembly, such as the info and settings page, can create
        /// this group.
        /// </summary>
        internal ProcessingParametersViewModel()
        {
            this.DisplayImageKey = "BackstageInfosAndSettings";

            this.DisplayName = Resources.TPSParameterView_Header_ProcessingParameters;

            this.LevelParameter = new LevelParameterViewModel();

            this.TpsParameter = new TpsParameterViewModel();

            this.GnssParameter = new GnssParameterViewModel();

            // The same instances exposed by the properties are added as children, so the
            // properties and the conductor items refer to the same three screens, kept in this
            // order.
            this.Items.Add(this.LevelParameter);
            this.Items.Add(this.TpsParameter);
            this.Items.Add(this.GnssParameter);
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     GNSS parameters.
        /// </summary>
        public GnssParameterViewModel GnssParameter { get; private set; }

        /// <summary>
        ///     Level parameters.
        /// </summary>
        public LevelParameterViewModel LevelParameter { get; }

        /// <summary>
        ///     TPS parameters.
        /// </summary>
        public TpsParameterViewModel TpsParameter { get; }

        #endregion
    }
}
