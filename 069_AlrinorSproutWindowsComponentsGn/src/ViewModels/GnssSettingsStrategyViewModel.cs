namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    #region ================= Usings ==================

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Gnss.Properties;

    #endregion

    /// <summary>
    /// Viewmodel for the gnss settings strategy user control.
    /// </summary>
    public class GnssSettingsStrategyViewModel : GnssSettingsBase
    {
        #region ================= Fields ================
        /// <summary>
        /// Viewmodel of the troposphericModel.
        /// </summary>
        private EnumViewModel tm;

        /// <summary>
        /// Viewmodel of the positionKind.
        /// </summary>
        private EnumViewModel pk;

        /// <summary>
        /// Viewmodel of the ionosphericModel.
        /// </summary>
        private EnumViewModel im;

        #endregion

        #region ================= Constructors ==================

        /// <summary>
        /// Initializes a new instance of the <see cref="GnssSettingsStrategyViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document Context.
        /// </param>
        /// <param name="storeEachUpdate">
        /// The store Each Update.
        /// </param>
        /// <param name="projectSettingMediator">
        /// The project setting mediator.
        /// </param>
        /// <param name="gnssSettingsMediator">
        /// The gnss settings mediator.
        /// </param>
        public GnssSettingsStrategyViewModel(IDocumentContext documentContext)
            : base(documentContext)
        {
            this.Initialize();
        }

        public GnssSettingsStrategyViewModel(
            IDocumentContext documentContext,
            bool storeEachUpdate,
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator)
            : base(documentContext, storeEachUpdate, projectSettingMediator, gnssSettingsMediator)
        {
            // Runs in the constructor, so the display name and image key are set before the first
            // activation. The enum view models are built later, in OnInitialize.
            this.Initialize();
        }

        #endregion

        #region ================= Properties ==================

        /// <summary>
        /// Gets the value for ionospheric model.
        /// </summary>
        public IList<EnumValue> IonosphericModelValues
        {
            // A new list sorted by name is built on every read. Binding to it after Refresh yields
            // a fresh instance, not a live collection.
            get { return IonosphericModelViewModel.Values.OrderBy(i => i.Name).ToList(); }
        }

        /// <summary>
        /// Gets or sets the viewmodel of the ionosphericModel.
        /// </summary>
        public EnumViewModel IonosphericModelViewModel
        {
            get { return im; }
            private set { im = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the frequency band is L1Only.
        /// </summary>
        public bool IsL1Only
        {
            get { return this.GnssSettings.ProcessingParameters.FrequencyBand == FrequencyBand.L1; }
        }

        /// <summary>
        /// Gets the possible position types.
        /// </summary>
        public IList<EnumValue> PositionKindValues
        {
            get { return PositionKindViewModel.Values.OrderBy(i => i.Name).ToList(); }
        }

        /// <summary>
        /// Gets or sets the position kind viewmodel.
        /// </summary>
        public EnumViewModel PositionKindViewModel
        {
            get { return pk; }
            private set { pk = value; }
        }

        /// <summary>
        /// Gets or sets the Ionospheric Model.
        /// </summary>
        public IonosphericModel SelectedIonosphericModel
        {
            get { return this.GnssSettings.ProcessingParameters.IonosphericModel; }
            set
            {
                // An unchanged value returns early, so a binding echoing the current value neither
                // stores nor raises a notification.
                if (value == this.GnssSettings.ProcessingParameters.IonosphericModel)
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.IonosphericModel = value;

                // The order is: write to the settings, optionally persist, then notify. Listeners
                // reacting to the notification therefore see a stored value when StoreEachUpdate
                // is set.
                if (this.StoreEachUpdate)
                {
                    Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedIonosphericModel);
            }
        }


        /// <summary>
        /// Gets or sets the SelectedPositionKind.
        /// </summary>
        public PositionKind SelectedPositionKind
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.PositionKind;
            }

            set
            {
                if (value == this.GnssSettings.ProcessingParameters.PositionKind)
                {
                    return;
                }

                // The new kind is written before UseXRtk is touched, so a single Store call
                // persists both changes together.
                this.GnssSettings.ProcessingParameters.PositionKind = value;

                // RTK and XRtk is possible at the same time in TI.
                if (value != PositionKind.PhaseFixed)
                {
                    // Any kind other than RTK clears UseXRtk, so XRtk only stays on while RTK is
                    // selected.
                    this.UseXRtk = false;
                }

                if (this.StoreEachUpdate)
                {
                    Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedPositionKind);
            }
        }

        /// <summary>
        /// Gets or sets the selected tropospheric model.
        /// </summary>
        public TroposphericModel SelectedTroposphericModel
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.TroposphericModel;
            }

            set
            {
                if (value == this.GnssSettings.ProcessingParameters.TroposphericModel)
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.TroposphericModel = value;
                if (this.StoreEachUpdate)
                {
                    Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedTroposphericModel);
            }
        }

        /// <summary>
        /// Gets the value for tropospheric model.
        /// </summary>
        public IList<EnumValue> TroposphericModelValues
        {
            get { return TroposphericModelViewModel.Values.OrderBy(i => i.Name).ToList(); }
        }

        /// <summary>
        /// Gets or sets the viewmodel of the tropospheric model.
        /// </summary>
        public EnumViewModel TroposphericModelViewModel
        {
            get { return tm; }
            private set { tm = value; }
        }

        #endregion

        #region ================= Methods ================

        /// <summary>
        /// Is called when the instance is initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This must follow base.OnInitialize, because it reads GnssSettings and builds the
            // view models from the stored values.
            var positionKind = this.GnssSettings.ProcessingParameters.PositionKind;
            this.PositionKindViewModel = new EnumViewModel(typeof(PositionKind), positionKind, this.FilterPositionKind);

            // An L1-only band forces the ATK solution kind, whatever the stored kind was.
            if (IsL1Only)
            {
                this.SelectedSolutionKind = SolutionKind.ATK;
            }

            var troposphereModel = this.GnssSettings.ProcessingParameters.TroposphericModel;
            this.TroposphericModelViewModel = new EnumViewModel(typeof(TroposphericModel), troposphereModel, this.FilterTroposphericModel);

            var ionosphereModel = this.GnssSettings.ProcessingParameters.IonosphericModel;
            this.IonosphericModelViewModel = new EnumViewModel(typeof(IonosphericModel), ionosphereModel, this.FilterIonosphericModel);
        }

        /// <summary>
        /// If the frequency band of gnss settings is changed the possible option will be filtered
        /// </summary>
        /// <param name="settings">
        /// The settings.
        /// </param>
        protected override void Update(GNSSSettings settings)
        {
            // This comparison must happen before GnssSettings is replaced. Once replaced, both
            // sides would always be equal.
            var frequencyBandChanged = this.GnssSettings.ProcessingParameters.FrequencyBand != settings.ProcessingParameters.FrequencyBand;
            // The incoming settings are cloned writable, so edits made here never modify the
            // instance that was passed in.
            this.GnssSettings = settings.CreateWritableClone<GNSSSettings>();

            if (frequencyBandChanged)
            {
                // filter position kind
                var posKind = this.GnssSettings.ProcessingParameters.PositionKind;
                // On a band change only the position kind view model is rebuilt. The tropospheric
                // and ionospheric view models keep their earlier instances.
                this.PositionKindViewModel = new EnumViewModel(typeof(PositionKind), posKind, this.FilterPositionKind);

                // The same L1-only rule as in OnInitialize is applied again after the band
                // changes.
                if (IsL1Only)
                {
                    this.SelectedSolutionKind = SolutionKind.ATK;
                }
            }

            // Refresh notifies every property, so IsL1Only, the selected values and the value
            // lists all rebind to the new settings, even when the band did not change.
            this.Refresh();
        }

        /// <summary>
        /// Filters the ionospheric model.
        /// </summary>
        /// <param name="o">
        /// The given object.
        /// </param>
        /// <returns>
        /// <para><c>true</c> If the model is shown.</para>
        /// <para><c>false</c> If the model is not Shown.</para>
        /// </returns>
        private bool FilterIonosphericModel(object o)
        {
            // The cast throws if the object is not an IonosphericModel. The filter expects only
            // values of the enum passed to EnumViewModel.
            var model = (IonosphericModel)o;

            switch (model)
            {
                // None and Unknown are never offered as choices.
                case IonosphericModel.NoModel:
                case IonosphericModel.Unknown:
                    return false;

                case IonosphericModel.Klobuchar:
                case IonosphericModel.KloboucharL1L2:
                case IonosphericModel.Computed:
                case IonosphericModel.GlobalRegional:
                case IonosphericModel.Automatic:
                    return true;

                // Any enum member not listed above is hidden until it is added to this switch.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Filters the position kind.
        /// </summary>
        /// <param name="o">
        /// The given object.
        /// </param>
        /// <returns>
        /// <para><c>true</c> If the kind is shown.</para>
        /// <para><c>false</c> If the kind is not Shown.</para>
        /// </returns>
        private bool FilterPositionKind(object o)
        {
            // This local shadows the field of the same name, so the field is not read here.
            var pk = (PositionKind)o;

            switch (pk)
            {
                case PositionKind.Code:
                case PositionKind.PhaseFixed:
                case PositionKind.PhaseFloat:
                    return true;

                // Only DGPS, RTK and RTKFloat are offered. Every other position kind is hidden.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Filters the troposphere model.
        /// </summary>
        /// <param name="o">
        /// The given object.
        /// </param>
        /// <returns>
        /// <para><c>true</c> If the model is shown.</para>
        /// <para><c>false</c> If the model is not Shown.</para>
        /// </returns>
        private bool FilterTroposphericModel(object o)
        {
            var model = (TroposphericModel)o;

            switch (model)
            {
                // None is never offered as a tropospheric choice.
                case TroposphericModel.NoModel:
                    return false;

                case TroposphericModel.CoBlenda1:
                case TroposphericModel.CoBlenda2:
                case TroposphericModel.Hopfield:
                case TroposphericModel.Guo03:
                case TroposphericModel.Guo03WPUB:
                case TroposphericModel.Guo10:
                case TroposphericModel.Guo10WPUB:
                case TroposphericModel.Automatic:
                    return true;

                // Any tropospheric model not listed above is hidden until it is added to this
                // switch.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        private void Initialize()
        {
            this.DisplayName = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.GnssSettings_Strategy_Header;
            this.DisplayImageKey = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.GnssSettings_Strategy_Header;
        }

        #endregion
    }
}
