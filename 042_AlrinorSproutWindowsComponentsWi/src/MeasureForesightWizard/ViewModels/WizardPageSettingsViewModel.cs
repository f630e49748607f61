using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
    {
        #region Fields

        [NotNull]
        private readonly MeasureForesightWizardContext measureForesightWizardContext;

        [CanBeNull]
        private ICommand addCommand;

        private bool isSelectTPSInstrumentSetupFlyoutOpen;

        [CanBeNull]
        private ICommand removeCommand;

        [CanBeNull]
        private WizardForesightInfoGridViewModel selectedAvailableForesightGridViewModel;

        [NotNull]
        private BindableCollection<WizardForesightInfoGridViewModel> selectedAvailableForesightGridViewModels;

        [CanBeNull]
        private WizardForesightInfoGridViewModel selectedForesightGridViewModel;

        [NotNull]
        private BindableCollection<WizardForesightInfoGridViewModel> selectedForesightGridViewModels;

        [CanBeNull]
        private ICommand acceptSelectTPSInstrumentSetupCommand;

        [NotNull]
        private readonly BindableCollection<WizardForesightInfoGridViewModel> availableForesightGridViewModels;

        [CanBeNull]
        private WizardForesightInfoGridViewModel backsightGridViewModel;

        [CanBeNull]
        private ITechnicalPoint backsightTechnicalPoint;

        [CanBeNull]
        private ICommand cancelSelectTPSInstrumentSetupCommand;

        [NotNull]
        private readonly BindableCollection<WizardForesightInfoGridViewModel> foresightGridViewModels;

        [NotNull]
        private readonly EnumViewModel observationKindViewModel;

        [CanBeNull]
        private SelectSetupFlyoutViewModel selectTPSInstrumentSetupFlyoutViewModel;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measureForesightWizardContext">
        /// The measure wizard context
        /// </param>
        public WizardPageSettingsViewModel([NotNull] MeasureForesightWizardContext measureForesightWizardContext)
        {
            // The context is required. Every other member reads from it without checking for null.
            if (measureForesightWizardContext is null)
            {
                throw new ArgumentNullException(nameof(measureForesightWizardContext));
            }

            // All four lists are created here so that the NotNull bindings always find a
            // collection, even before any foresights are loaded.
            this.selectedAvailableForesightGridViewModels = new BindableCollection<WizardForesightInfoGridViewModel>();
            this.selectedForesightGridViewModels = new BindableCollection<WizardForesightInfoGridViewModel>();
            this.availableForesightGridViewModels = new BindableCollection<WizardForesightInfoGridViewModel>();
            this.foresightGridViewModels = new BindableCollection<WizardForesightInfoGridViewModel>();

            this.measureForesightWizardContext = measureForesightWizardContext;

            this.observationKindViewModel = new EnumViewModel(typeof(ObservationKind), ObservationKind.ByFace_II, kind => (ObservationKind)kind != ObservationKind.ByFace_I);
            this.AcceptSelectTPSInstrumentSetupCommand = new DelegateCommand(this.OnAcceptSelectTPSInstrumentSetup);
            this.CancelSelectTPSInstrumentSetupCommand = new DelegateCommand(this.OnCancelSelectTPSInstrumentSetup);
        }
        #endregion

        #region Properties

        [NotNull]
        public ICommand AcceptSelectTPSInstrumentSetupCommand
        {
            get => this.acceptSelectTPSInstrumentSetupCommand;

            private set => this.acceptSelectTPSInstrumentSetupCommand = value;
        }

        /// <summary>
        /// The add command is created on first access and then reused for every later binding.
        /// </summary>
        [NotNull]
        public ICommand AddCommand => this.addCommand ?? (this.addCommand = new DelegateCommand(_ => this.AddForesights()));

        /// <summary>
        /// Gets the available foresights
        /// </summary>
        [NotNull]
        [ItemNotNull]
        public BindableCollection<WizardForesightInfoGridViewModel> AvailableForesightGridViewModels => this.availableForesightGridViewModels;

        /// <summary>
        /// Gets the backsight grid view model
        /// </summary>
        [CanBeNull]
        public WizardForesightInfoGridViewModel BacksightGridViewModel
        {
            get => this.backsightGridViewModel;

            private set => this.backsightGridViewModel = value;
        }

        /// <summary>
        /// Gets the backsight technical point
        /// </summary>
        [CanBeNull]
        public ITechnicalPoint BacksightTechnicalPoint
        {
            get => this.backsightTechnicalPoint;
            private set => this.backsightTechnicalPoint = value;
        }

        /// <summary>
        /// CanAddForesights depends on the enabled state of the selected items. It is notified only
        /// from the single-selection setter, so a change to the multi-selection collection alone
        /// does not refresh it.
        /// </summary>
        public bool CanAddForesights => this.selectedAvailableForesightGridViewModels.Any(viewModel => viewModel.IsEnabled);

        [NotNull]
        public ICommand CancelSelectTPSInstrumentSetupCommand
        {
            get => this.cancelSelectTPSInstrumentSetupCommand;

            private set => this.cancelSelectTPSInstrumentSetupCommand = value;
        }

        /// <summary>
        /// CanRemoveForesights likewise depends only on enabled entries among the selected chosen
        /// foresights. It is refreshed when the single selection changes.
        /// </summary>
        public bool CanRemoveForesights => this.selectedForesightGridViewModels.Any(viewModel => viewModel.IsEnabled);

        /// <summary>
        /// Gets the date time of the wizard settings page
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                // In create mode the date comes from the instrument setup, and DateTime.MinValue
                // stands for "no setup chosen yet". Outside create mode the application view model
                // is read without a null check.
                if (IsCreateMode)
                {
                    if (TPSInstrumentSetupViewModel == null)
                    {
                        return DateTime.MinValue;
                    }

                    return TPSInstrumentSetupViewModel.DateTime;
                }

                return TPSMeasureForesightApplicationViewModel.DateTime;
            }
        }

        /// <summary>
        /// Gets the default settings
        /// </summary>
        public ITPSSettings DefaultSettings => this.measureForesightWizardContext.TPSSettings is null ? null : this.measureForesightWizardContext.TPSSettings.Current;

        /// <summary>
        /// Gets the foresight grid view models
        /// </summary>
        [NotNull]
        [ItemNotNull]
        public BindableCollection<WizardForesightInfoGridViewModel> ForesightGridViewModels => this.foresightGridViewModels;

        /// <summary>
        /// Gets if the step is in create mode
        /// </summary>
        public bool IsCreateMode => this.measureForesightWizardContext.IsCreateMode;

        public bool IsSelectTPSInstrumentSetupFlyoutOpen
        {
            get => this.isSelectTPSInstrumentSetupFlyoutOpen;
            set
            {
                // The flag notifies only on a real change, so setting it to the same value again
                // does not trigger the flyout binding.
                if (this.isSelectTPSInstrumentSetupFlyoutOpen == value)
                {
                    return;
                }

                this.isSelectTPSInstrumentSetupFlyoutOpen = value;
                this.NotifyOfPropertyChange(nameof(this.IsSelectTPSInstrumentSetupFlyoutOpen));
            }
        }

        [NotNull]
        public EnumViewModel ObservationKindViewModel => this.observationKindViewModel;

        [NotNull]
        public ICommand RemoveCommand => this.removeCommand ?? (this.removeCommand = new DelegateCommand(this.RemoveForesights));

        [CanBeNull]
        public WizardForesightInfoGridViewModel SelectedAvailableForesightGridViewModel
        {
            get => this.selectedAvailableForesightGridViewModel;
            set
            {
                if (Equals(value, this.selectedAvailableForesightGridViewModel))
                {
                    return;
                }

                this.selectedAvailableForesightGridViewModel = value;

                this.NotifyOfPropertyChange(nameof(this.CanAddForesights));
            }
        }

        [NotNull]
        [ItemNotNull]
        public BindableCollection<WizardForesightInfoGridViewModel> SelectedAvailableForesightGridViewModels
        {
            get => this.selectedAvailableForesightGridViewModels;
            set
            {
                if (Equals(value, this.selectedAvailableForesightGridViewModels))
                {
                    return;
                }

                this.selectedAvailableForesightGridViewModels = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedAvailableForesightGridViewModels));
            }
        }

        [CanBeNull]
        public WizardForesightInfoGridViewModel SelectedForesightGridViewModel
        {
            get => this.selectedForesightGridViewModel;
            set
            {
                if (Equals(value, this.selectedForesightGridViewModel))
                {
                    return;
                }

                this.selectedForesightGridViewModel = value;

                this.NotifyOfPropertyChange(nameof(this.CanRemoveForesights));
            }
        }

        [NotNull]
        [ItemNotNull]
        public BindableCollection<WizardForesightInfoGridViewModel> SelectedForesightGridViewModels
        {
            get => this.selectedForesightGridViewModels;
            set
            {
                if (Equals(value, this.selectedForesightGridViewModels))
                {
                    return;
                }

                this.selectedForesightGridViewModels = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedForesightGridViewModels));
            }
        }

        /// <summary>
        /// Gets or sets the observation kind
        /// </summary>
        public ObservationKind SelectedObservationKind
        {
            get => this.measureForesightWizardContext.ObservationKind;
            set
            {
                // The equality check returns early so that choosing the current kind again neither
                // filters the lists again nor raises a change notification.
                if (Equals(this.measureForesightWizardContext.ObservationKind, value))
                {
                    return;
                }

                this.measureForesightWizardContext.ObservationKind = value;

                // The context is updated before FilterForesights runs, so the filter and any
                // reader of the context see the new observation kind.
                this.FilterForesights(value);

                this.NotifyOfPropertyChange(nameof(this.SelectedObservationKind));
            }
        }

        [CanBeNull]
        public SelectSetupFlyoutViewModel SelectTPSInstrumentSetupFlyoutViewModel
        {
            get => this.selectTPSInstrumentSetupFlyoutViewModel;
            private set => this.selectTPSInstrumentSetupFlyoutViewModel = value;
        }

        /// <summary>
        /// An instrument setup is offered only when its settings version matches the current TPS
        /// settings version. A setup with no settings, or with settings whose version is null,
        /// gives a null comparison result that is not equal to true, so that setup is filtered out.
        /// The filter reads TPSSettings.Current without a null check, unlike DefaultSettings.
        /// </summary>
#if OTHER_DOMAIN_VERSION
        private Func<ITPSInstrumentSetup, bool> SelectTPSInstrumentSetupFilter => instrumentSetup => instrumentSetup?.Settings?.Version?.Equals(this.measureForesightWizardContext.TPSSettings.Current.Version) == true;
#else
        private Func<ITPSInstrumentSetup, bool> SelectTPSInstrumentSetupFilter => instrumentSetup => instrumentSetup != null;
#endif

        [CanBeNull]
        public TPSInstrumentSetupViewModel TPSInstrumentSetupViewModel => this.measureForesightWizardContext.TPSInstrumentSetupViewModel;

        [CanBeNull]
        public TPSMeasureForesightApplicationViewModel TPSMeasureForesightApplicationViewModel => this.measureForesightWizardContext.TPSMeasureForesightApplicationViewModel;

        [CanBeNull]
        public TPSMeasureForesightParameterViewModel TPSMeasureForesightParameterViewModel => this.measureForesightWizardContext.TPSMeasureForesightParameterViewModel;

        [NotNull]
        public IUnitSettings UnitSettings => this.measureForesightWizardContext.UnitSettings.Current;
        #endregion

        #region Methods
        public void AddForesights()
        {
            // The appender wraps all additions made in this loop. Disposing it at the end of the
            // using block completes the batch before the selection is reset.
            using (BindableCollectionAppender<WizardForesightInfoGridViewModel> appender = new BindableCollectionAppender<WizardForesightInfoGridViewModel>(this.ForesightGridViewModels))
            {
                foreach (WizardForesightInfoGridViewModel availableForesightGridViewModel in this.selectedAvailableForesightGridViewModels)
                {
                    // A foresight already in the chosen list is skipped, so adding the same target
                    // twice leaves a single copy. The check compares against the Parent of each
                    // chosen entry, because the chosen list holds new wrapper objects and never
                    // the available ones themselves.
                    if (this.ForesightGridViewModels.Any(viewModel => Equals(viewModel.Parent, availableForesightGridViewModel)))
                    {
                        continue;
                    }

                    // The available entry is disabled before it is wrapped. CanAddForesights
                    // counts only enabled entries, so a target that is already chosen no longer
                    // enables the add command.
                    availableForesightGridViewModel.IsEnabled = false;

                    appender.Add(new WizardForesightInfoGridViewModel(availableForesightGridViewModel));

#if OTHER_DOMAIN_VERSION
                    this.Add(availableForesightGridViewModel, false);
#endif
                }
            }

            // The available-list selection is cleared only after the loop. Clearing it inside the
            // loop would change the collection that is being enumerated.
            this.ResetSelectedAvailableForesight();
        }
        #endregion

        #region Overrides of WizardPageViewModelBase
        /// <inheritdoc />
        public override bool CanGoNext() => !this.ValidationContext.HasAnyErrors;

        /// <inheritdoc />
        [ItemNotNull]
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // This page adds no validation rules of its own. CanGoNext depends only on errors
            // already in the shared validation context.
            yield break;
        }
        #endregion

        public void OnSelectTPSInstrumentSetup()
        {
            // The flyout is marked open before its view model is checked. When no flyout view
            // model exists, the flag stays true and nothing is activated.
            this.IsSelectTPSInstrumentSetupFlyoutOpen = true;

            SelectSetupFlyoutViewModel viewModel = this.SelectTPSInstrumentSetupFlyoutViewModel;

            if (viewModel is null)
            {
                return;
            }

            ((IActivate)viewModel).Activate();
        }
    }
}
