using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using NLog;
using System;
using System.Linq;

namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
    /// <summary>
    /// Handles the interaction between WPF and the settings for adjustment results and network diagram.
    /// Settings are stored in a <see cref="AdjustmentSettings"/> instance obtained from Persistence.
    /// </summary>
    public sealed class AdjustmentDisplaySettingsViewModel : Screen, IHaveDisplayName
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly PersistenceSettingMediator<AdjustmentSettings> settingMediator;
        private double absoluteErrorEllipseScaleFactor;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentDisplaySettingsViewModel"/> class.
        /// </summary>
        /// <param name="adjustmentSettingMediator">The adjustment setting mediator.</param>
        /// <exception cref="System.ArgumentException">If the given mediator is null.</exception>
        public AdjustmentDisplaySettingsViewModel(PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
        {
            if (adjustmentSettingMediator == null)
            {
                // A null mediator is rejected at once, since every later read and the refresh
                // subscription go through it.
                throw new ArgumentException("adjustmentSettingMediator");
            }

            this.settingMediator = adjustmentSettingMediator;
            // Subscribing before the first load means a refresh, revert or change reloads every
            // property from storage.
            this.settingMediator.Refreshed += this.SettingRefreshed;
            this.InitializeSettings();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentDisplaySettingsViewModel"/> class.
        /// </summary>
        public AdjustmentDisplaySettingsViewModel()
        {
            Logger.Trace("Entering constructor");
            try
            {
                this.settingMediator = new PersistenceSettingMediator<AdjustmentSettings>(PersistenceContext.Create());
                this.settingMediator.Refreshed += this.SettingRefreshed;
            }
            catch (PersistenceContextException createEx)
            {
                // When the context cannot be created, the stored context is deleted and created
                // again once; stored settings are lost in that case.
                try
                {
                    Logger.Warn("Unable to initialize persistence context: {0}", createEx.Message);
                    PersistenceContext.Delete();
                    this.settingMediator = new PersistenceSettingMediator<AdjustmentSettings>(PersistenceContext.Create());
                    this.settingMediator.Refreshed += this.SettingRefreshed;
                }
                catch (Exception deleteCreateEx)
                {
                    // A second failure is only logged, so the mediator stays null and
                    // InitializeSettings still runs afterwards.
                    Logger.Error(deleteCreateEx);
                }
            }

            this.InitializeSettings();
            Logger.Trace("Exiting constructor");
        }

        /// <summary>
        /// Gets or sets scale factor for the absolute error ellipses in the network
        /// </summary>
        /// <value>
        /// The absolute error ellipse scale factor.
        /// </value>
        public int AbsoluteErrorEllipseScaleFactor
        {
            get
            {
                // The stored factor is shown in thousandths as an integer, so 0.0025 reads as 2
                // and anything below 0.001 reads as 0; the cast truncates toward zero.
                return (int)(absoluteErrorEllipseScaleFactor * 1000);
            }

            set
            {
                // Dividing by 1000 reverses the getter, so 2500 becomes 2.5; a value set here is
                // not copied into the settings by OnOk.
                this.absoluteErrorEllipseScaleFactor = (double)value / 1000;
                this.NotifyOfPropertyChange(() => this.AbsoluteErrorEllipseScaleFactor);
            }
        }

        /// <summary>
        /// Gets the display name of this settings view model.
        /// </summary>
        public override string DisplayName
        {
            get { return "Adjustment"; }
        }

        /// <summary>
        /// Gets the display header
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        public string Header
        {
            get { return "Adjustment Settings"; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the results of an adjustment are stored implicitly
        /// and forcibly.
        /// </summary>
        /// <value><c>true</c> if results should be stored implicitly; otherwise, <c>false</c>.</value>
        public bool StoreResultsImmediatelyAfterComputing { get; set; }
    
        /// <summary>
        /// Gets or sets a value indicating whether this instance is constrained adjustment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is constrained adjustment; otherwise, <c>false</c>.
        /// </value>
        public bool IsConstrainedAdjustment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the constrained adjustment is constrained by the Stochastics of the know stations
        /// <c>true</c> The constrains  weighted is taken into account, false constrains are set to high fixed
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [is weighted constrained adjustment]; otherwise, <c>false</c>.
        /// </value>
        public bool IsWeightedConstrainedAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the max number of iterations.
        /// </summary>
        /// <value>
        /// The max number of iterations.
        /// </value>
        public int MaxNumberOfIterations { get; set; }

        /// <summary>
        /// Gets or sets the iteration criteria, wich defines the criteria where the adjustment algorithmus is ready.
        /// </summary>
        public double IterationCriteria { get; set; }

        /// <summary>
        /// Gets or sets the selected adjustment dimension.
        /// </summary>
        /// <value>
        /// The selected adjustment dimension.
        /// </value>
        public DimensionKind SelectedAdjustmentDimension { get; set; }

        /// <summary>
        /// Triggered if the user selects the ok button
        /// </summary>
        public void OnOk()
        {
            // A new settings object is built from the screen values each time rather than edited
            // in place, and the ellipse scale factor is not part of it.
            var settingsToBeApplied = new AdjustmentSettings();
            settingsToBeApplied.ComputationSettings.StoreResultsImmediatelyAfterComputing = this.StoreResultsImmediatelyAfterComputing;
            settingsToBeApplied.ComputationSettings.AdjustmentDimension = this.SelectedAdjustmentDimension;
            settingsToBeApplied.ComputationSettings.ConstraintSettings.IsWeightedConstrainedAdjustment = this.IsWeightedConstrainedAdjustment;
            settingsToBeApplied.ComputationSettings.ConstraintSettings.IsConstrainedAdjustment = this.IsConstrainedAdjustment;
            settingsToBeApplied.ComputationSettings.MaxNumberOfIterations = this.MaxNumberOfIterations;
            settingsToBeApplied.ComputationSettings.IterationCriteria = this.IterationCriteria;
            this.ApplySettings(settingsToBeApplied);
        }

        /// <summary>
        /// Trigggered if the user selects the Cancel Button
        /// </summary>
        public void OnCancel()
        {
            // Cancel drops unsaved edits by reloading every property from storage.
            this.InitializeSettings();
        }

        /// <summary>
        /// Loads each screen property from the mediator; SetFieldIfNotNull is named to skip a
        /// setting that comes back null.
        /// </summary>
        private void InitializeSettings()
        {
            // None of these auto properties raise change notification, so the view sees reloaded
            // values only if SetFieldIfNotNull notifies.
            this.SetFieldIfNotNull(() => this.StoreResultsImmediatelyAfterComputing, 
				PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(this.settingMediator, x => 
				x.ComputationSettings.StoreResultsImmediatelyAfterComputing));

            this.SetFieldIfNotNull(() => this.IsConstrainedAdjustment, 
				PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(this.settingMediator, x => 
				x.ComputationSettings.ConstraintSettings.IsConstrainedAdjustment));

            this.SetFieldIfNotNull(() => this.IsWeightedConstrainedAdjustment, 
				PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(this.settingMediator, x => 
				x.ComputationSettings.ConstraintSettings.IsWeightedConstrainedAdjustment));
            // The stored ellipse factor goes through the integer property, so it passes through
            // the per-thousand conversion.
            this.SetFieldIfNotNull(
				() => this.AbsoluteErrorEllipseScaleFactor, 
				PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(
					this.settingMediator, 
					x => x.StochasticsEllipseScaleFactor));
            this.SetFieldIfNotNull(() => this.MaxNumberOfIterations, 
				PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(this.settingMediator, x => 
				x.ComputationSettings.MaxNumberOfIterations));
            this.SetFieldIfNotNull(() => this.IterationCriteria, 
				PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(this.settingMediator, x => 
				x.ComputationSettings.IterationCriteria));
            this.SetFieldIfNotNull(() => this.SelectedAdjustmentDimension,
                PersistenceSettingMediator<AdjustmentSettings>.GetValueCore(this.settingMediator, x =>
                    x.ComputationSettings.AdjustmentDimension));
        }

        private void SettingRefreshed(object sender, SettingsRefreshedEventArgs<AdjustmentSettings> args)
        {
            switch (args.EventType)
            {
                // Reverted, refreshed and changed settings are all handled the same way, by a full
                // reload.
                case SettingsChangeEventType.Reverted:
                case SettingsChangeEventType.Refreshed:
                case SettingsChangeEventType.Changed:
                    this.InitializeSettings();
                    break;
                default:
                    // Any other event type throws, so adding a new kind of settings event makes
                    // this handler fail until a case is added.
                    throw new NotSupportedException(args.EventType.ToString());
            }
        }
    }
}
