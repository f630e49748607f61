using System;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// GNSS View Model for the base line's satellite information
    /// </summary>
    public sealed class GNSSSvInfoFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Fields
        
        /// <summary>
        /// Filled on every activation and emptied on every deactivation, so it only holds rows
        /// while the flyout is shown.
        /// </summary>
        private readonly BindableCollection<GNSSSvInfoGridViewModel> items = new BindableCollection<GNSSSvInfoGridViewModel>();
        /// <summary>
        /// Flags value; each set flag adds one grid row, in the fixed order GPS, GLONASS, BeiDou,
        /// Galileo, QZSS.
        /// </summary>
        private readonly SatelliteSystem availableSatelliteSystem;
        /// <summary>
        /// Exactly one of this and the PPP measurement info is set, depending on the constructor
        /// used; the other stays null.
        /// </summary>
        private readonly IGNSSBaseline gnssBaseline;
        private readonly IGNSSPppMeasurementInfo gnssPppMeasurementInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSSvInfoFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="gnssBaseline">The gnss baseline to display overview for.</param>
        /// <param name="availableSatelliteSystem">The available gnss satellite systems to show information for.</param>
        public GNSSSvInfoFlyoutViewModel(IGNSSBaseline gnssBaseline, SatelliteSystem availableSatelliteSystem)
        {
            if (gnssBaseline == null)
            {
                throw new ArgumentNullException("gnssBaseline");
            }
            // Leaving the PPP measurement info null makes Initialize read every row from the
            // baseline.
            this.gnssBaseline = gnssBaseline;
            this.availableSatelliteSystem = availableSatelliteSystem;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSSvInfoFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="gnssPppMeasurementInfo">The gnss ppp measurement info to display overview for.</param>
        /// <param name="availableSatelliteSystem">The available gnss satellite systems to show information for.</param>
        public GNSSSvInfoFlyoutViewModel(IGNSSPppMeasurementInfo gnssPppMeasurementInfo, SatelliteSystem availableSatelliteSystem)
        {
            // The baseline stays null, which is what makes Initialize read from this measurement
            // instead.
            this.gnssPppMeasurementInfo = gnssPppMeasurementInfo ?? throw new ArgumentNullException("PPP");
            this.availableSatelliteSystem = availableSatelliteSystem;
        }


        /// <summary>
        /// Gets the items for the overview grid.
        /// </summary>
        /// <value>
        /// The items for the overview grid.
        /// </value>
        public BindableCollection<GNSSSvInfoGridViewModel> Items
        {
            get { return items; }
        }

        #endregion

        #region Public methods

        void IInfoFlyoutViewModel.OnClose()
        {
            // no action
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Raised AFTER the Activated event has fired.
        /// </summary>
        /// <remarks>
        /// Override this to put additional logic that is automatically executed after activation.
        /// </remarks>
        protected override void OnActivate()
        {
            base.OnActivate();

            Initialize();
        }

        /// <summary>
        /// Raised AFTER the Deactivated event has fired.
        /// </summary>
        /// <param name="close">Inidicates whether this instance will be closed.</param>
        /// <remarks>
        /// Override this to put additional logic that is automatically executed after deactivation.
        /// </remarks>
        protected override void OnDeactivate(bool close)
        {
            // Rows are dropped on deactivation, and OnActivate rebuilds them from the current
            // source, so reopening shows current data.
            Items.Clear();

            base.OnDeactivate(close);
        }

        #endregion

        #region Private methods

        /// <summary>Gets the GNSS sv info's for available satellite systems.</summary>
        private void Initialize()
        {
            // The designer has neither a baseline nor a measurement to read from, so no rows are
            // built there.
            if (Execute.InDesignMode) { return; }
            // Rows are added through the appender instead of one by one on Items, and the appender
            // is disposed at the end of the using block.
            using (BindableCollectionAppender<GNSSSvInfoGridViewModel> appender = new BindableCollectionAppender<GNSSSvInfoGridViewModel>(Items))
            {
                // Clearing first keeps repeated activations from adding duplicate rows.
                appender.Clear();
                //the user could have changed the satellites shown in the SurveyView settings.
                if (availableSatelliteSystem.HasFlag(SatelliteSystem.GPS))
                {
                    // A null baseline means this instance was built for a PPP measurement; the
                    // same choice is repeated for each system below.
                    IGNSSSvInfo info = gnssBaseline == null ? gnssPppMeasurementInfo.GpsSvInfo : gnssBaseline.GpsSvInfo;
                    appender.Add(new GNSSSvInfoGridViewModel(info, Utility.EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.GPS)));
                }

                if (availableSatelliteSystem.HasFlag(SatelliteSystem.Glonass))
                {
                    IGNSSSvInfo info = gnssBaseline == null ? gnssPppMeasurementInfo.GlonassSvInfo : gnssBaseline.GlonassSvInfo;
                    appender.Add(new GNSSSvInfoGridViewModel(info, Utility.EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.Glonass)));
                }

                if (availableSatelliteSystem.HasFlag(SatelliteSystem.Beidou))
                {
                    IGNSSSvInfo info = gnssBaseline == null ? gnssPppMeasurementInfo.BeidouSvInfo : gnssBaseline.BeidouSvInfo;
                    appender.Add(new GNSSSvInfoGridViewModel(info, Utility.EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.Beidou)));
                }

                if (availableSatelliteSystem.HasFlag(SatelliteSystem.Galileo))
                {
                    IGNSSSvInfo info = gnssBaseline == null ? gnssPppMeasurementInfo.GalileoSvInfo : gnssBaseline.GalileoSvInfo;
                    appender.Add(new GNSSSvInfoGridViewModel(info, Utility.EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.Galileo)));
                }

                if (availableSatelliteSystem.HasFlag(SatelliteSystem.QZSS))
                {
                    IGNSSSvInfo info = gnssBaseline == null ? gnssPppMeasurementInfo.QzssSvInfo : gnssBaseline.QzssSvInfo;
                    appender.Add(new GNSSSvInfoGridViewModel(info, Utility.EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.QZSS)));
                }
            }
        }

        #endregion
    }
}
