using System.Xaml.Permissions;
using Caliburn.Micro;

#region Namespaces

using Alrinor.Sprout.Dom.Adjustment;
using NLog;
using Alrinor.Sprout.Modularity;
using System.ComponentModel;
using Alrinor.Sprout.Persistence.Settings;
using System.Windows;

using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.License;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Reporting;
using Alrinor.Sprout.Windows.Dom;
using Alrinor.Sprout.Windows.Adjustment;
using Alrinor.Sprout.Windows.Interactivity.Behaviors.InCanvasToolbox;

using Alrinor.Sprout.Utility.IO;
using Alrinor.Sprout.Windows.Interactivity.Behaviors;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Adjustment.Operations;
using Alrinor.Sprout.Windows.Interactivity.Adjustment;
using Alrinor.Sprout.Windows.Resources;
using Alrinor.Sprout.Windows.Common;
using Alrinor.Sprout.Windows.Common.Controls;
using Alrinor.Sprout.Windows.Common.ViewModels;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Adjustment;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Windows.Interactivity;
using Alrinor.Sprout.Extensions.Commanding;
using Alrinor.Sprout.Extensions.Commanding.Metadata;
using Alrinor.Sprout.Extensions.Commanding.Registration.Builder;
using Alrinor.Sprout.Windows.Common.Views;
using Alrinor.Sprout.Computing;
using Alrinor.Sprout.Core.Settings;
using Alrinor.Sprout.Persistence;
#endregion
namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
    /// <summary>
    /// The view model for the advanced terrestrial parameters dialog.
    /// </summary>
    public sealed class AdvancedTerrestrialParametersViewModel : Screen, IHaveDisplayName
    {
        #region Private fields

        /// <summary>
        /// Static NLog logger reference.
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The field for the adjustment settings.
        /// </summary>
        private readonly PersistenceSettingMediator<AdjustmentSettings> AdjustmentSettingMediator;
   
        /// <summary>
        /// Indicates if a change happened in the current project.
        /// </summary>
        private bool isActiveProject;

        #endregion Private fields

        #region Construction and Initialization

        /// <summary>
        /// Initializes a new instance of this class with default arguments.
        /// </summary>
        /// <param name="adjustmentSettingMediator">The injected adjustment settings.</param>
        public AdvancedTerrestrialParametersViewModel(PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
        {
            // The mediator is the only store for the usage types and coefficients; every property
            // below reads and writes through it, so nothing is cached in this view model.
            this.AdjustmentSettingMediator = adjustmentSettingMediator;

            // Setup view models for the enum properties
            this.AdjustmentRefractionCoefficientsUsageViewModel = new EnumViewModel(
                "RefractionCoefficientUsage",
                this.AdjustmentSettingMediator.GetIndiamterCoefficientUsageType,
                (o) => this.AdjustmentSettingMediator.SetIndiamterCoefficientUsageType((ParameterUsage)o));

            // Both enum view models take the mediator getter and setter as delegates, so the
            // selection they show is read on demand and written straight back to the settings.
            this.AdjustmentScaleFactorCorrectionUsageViewModel = new EnumViewModel(
                "ScaleFactorCorrectionUsage",
                this.AdjustmentSettingMediator.GetScaleFactorCorrectionUsageType,
                (o) => this.AdjustmentSettingMediator.SetScaleFactorCorrectionUsageType((ParameterUsage)o));
        }

        /// <summary>
        /// Initializes a new instance of this class with default arguments.
        /// </summary>
        public AdvancedTerrestrialParametersViewModel()
            : this(Persistence.Settings.AdjustmentSettingMediator.Instance)
        {
        }

        #endregion Construction and Initialization

        #region Public properties

        /// <summary>
        /// Gets the display name for the view model.
        /// </summary>
        public override string DisplayName
        {
            // The display name is computed on each read from Header, so it follows IsActiveProject
            // without a stored copy.
            get { return this.Header; }
        }

        #region TPS 1800 reduced measurement

        /// <summary>
        /// Gets and sets whether TPS1800 reduced measurements are used or not.
        /// </summary>
        public bool UseTPSReducedMeasurement { get; set; }

        #endregion TPS 1800 reduced measurement

        #region Vertical refraction coefficient

        /// <summary>
        /// The backing field for the EnumViewModel for the refraction coefficient
        /// ParameterUsage.
        /// </summary>
        public readonly EnumViewModel AdjustmentRefractionCoefficientsUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel for the refraction coefficient ParameterUsage.
        /// </summary>
        public EnumViewModel VerticalRefractionUsages
        {
            get { return this.AdjustmentRefractionCoefficientsUsageViewModel; }
        }

        #endregion Vertical refraction coefficient

        #region Scale factor correction

        /// <summary>
        /// The backing field for the EnumViewModel for the scale factor correction
        /// ParameterUsage.
        /// </summary>
        public readonly EnumViewModel AdjustmentScaleFactorCorrectionUsageViewModel;

        /// <summary>
        /// Gets the EnumViewModel for the scale factor correction ParameterUsage.
        /// </summary>
        public EnumViewModel ScaleFactorCorrectionUsages
        {
            get { return this.AdjustmentScaleFactorCorrectionUsageViewModel; }
        }

        #endregion Scale factor correction

        #region Header

        /// <summary>
        /// Gets the header to the dialog.
        /// </summary>
        public string Header
        {
            get
            {
                // The header is the dialog title plus one space and a suffix that tells whether
                // the settings apply to the active project or to the default settings.
                string header = Resources.TerrestrialTitleControl_AdvancedTerrestrialParameters;
                // IsActiveProject only has a private setter and nothing in this class assigns it,
                // so it stays false unless set elsewhere by reflection or a derived binding.
                if (this.IsActiveProject)
                {
                    header += ' ' + Resources.Global_InActiveProject;
                }
                else
                {
                    header += ' ' + Resources.Global_DefaultSettings;
                }
                return header;
            }
        }

        #endregion Header

        /// <summary>
        /// Gets a value indicating whether the operations are run on active project.
        /// If this value is false the operations or settings are done on default project.
        /// </summary>
        public bool IsActiveProject
        {
            get
            {
                return this.isActiveProject;
            }

            // No change notification is raised here, so Header and DisplayName are not refreshed
            // in the view when this value changes.
            private set { this.isActiveProject = value; }
        }
       #endregion Public properties

        /// <summary>
        /// Called by the ICollectionView upon which this method is bassed to filter out
        /// some ParameterUsages. In this view model, this method is filtering out values
        /// for ParameterUsages that do not apply to advanced terrestrial parameter.
        /// editors.
        /// </summary>
        /// <param name="o">
        /// A ParameterUsage to be either filtered out or passed-through.
        /// </param>
        /// <returns>True to pass-through; false to filter out.</returns>
        public bool FilterAdvancedTerrestrialParameterUsage(object o)
        {
            // The type test comes first so that the casts that follow never throw; anything that
            // is not a ParameterUsage, including null, is filtered out.
            bool passThrough = o is ParameterUsage &&
                (ParameterUsage)o != ParameterUsage.ThirdOutputCode &&
                (ParameterUsage)o != ParameterUsage.FourthOutputCode &&
                (ParameterUsage)o != ParameterUsage.FifthOutputCode &&
                (ParameterUsage)o != ParameterUsage.SexagintsIncrementSign &&
                (ParameterUsage)o != ParameterUsage.AdditionalDecimal &&
                (ParameterUsage)o != ParameterUsage.HasOverride &&
                (ParameterUsage)o != ParameterUsage.DimensionOverride &&
                (ParameterUsage)o != ParameterUsage.Manufacturer &&
                (ParameterUsage)o != ParameterUsage.Description &&
                (ParameterUsage)o != ParameterUsage.ApproachDirection &&
                (ParameterUsage)o != ParameterUsage.SubstitutionEligible &&
                (ParameterUsage)o != ParameterUsage.SupportsAdvancedRefraction &&
                (ParameterUsage)o != ParameterUsage.SupportsReducedMeasurements &&
                (ParameterUsage)o != ParameterUsage.MeasurementResolution &&
                (ParameterUsage)o != ParameterUsage.InstrumentStandardDeviation &&
                (ParameterUsage)o != ParameterUsage.InstrumentOffset &&
                (ParameterUsage)o != ParameterUsage.HasAutomaticMeasurement &&
                (ParameterUsage)o != ParameterUsage.IsManualKeyboard &&
                (ParameterUsage)o != ParameterUsage.SignalStrength &&
                (ParameterUsage)o != ParameterUsage.SignalUnits &&
                (ParameterUsage)o != ParameterUsage.SignalResolution &&
                (ParameterUsage)o != ParameterUsage.GuessingStandardDeviation &&
                (ParameterUsage)o != ParameterUsage.GuessingOffset;

            // True keeps the value in the list; every usage not named in the exclusion chain above
            // passes through.
            return passThrough;
        }

        #region Public methods

        /// <summary>
        /// Gets and sets the currently selected refraction coefficient
        /// correction ParameterUsage.
        /// </summary>
        public ParameterUsage SelectedRefractionCoefficientCorrectionUsage
        {
            get
            {
                return this.AdjustmentSettingMediator.GetIndiamterCoefficientUsageType();
            }
            set
            {
                // The value is written to the mediator before notifying, so bindings that re-read
                // the property get the stored value.
                this.AdjustmentSettingMediator.SetIndiamterCoefficientUsageType(value);
                // Both selected usages are announced, not only this one, so views bound to either
                // property re-read from the mediator.
                this.NotifySelectedUsagesChanged();
            }
        }

        /// <summary>
        /// Gets and sets the currently selected scale factor correction
        /// ParameterUsage.
        /// </summary>
        public ParameterUsage SelectedScaleFactorCorrectionUsage
        {
            get
            {
                return this.AdjustmentSettingMediator.GetScaleFactorCorrectionUsageType();
            }
            set
            {
                this.AdjustmentSettingMediator.SetScaleFactorCorrectionUsageType(value);
                // Same order as the refraction setter: store first, then notify both selections.
                this.NotifySelectedUsagesChanged();
            }
        }

        /// <summary>
        /// Gets and sets the positive or negative percentage permitted for the refraction
        /// coefficient correction so as to eliminate the incorporation of atmospheric
        /// refraction.
        /// </summary>
        public double RefractionCoefficientCorrection
        {
            // Read and write go straight to the mediator with no change notification, so other
            // views of this value are not refreshed by this property.
            get { return this.AdjustmentSettingMediator.IndiamterCoefficient; }
            set { this.AdjustmentSettingMediator.IndiamterCoefficient = value; }
        }

        /// <summary>
        /// Gets and sets the total increase or decrease in lengths of the lines as a
        /// percentage.
        /// </summary>
        public double ScaleFactorCorrection
        {
            get { return this.AdjustmentSettingMediator.ScaleFactorCorrection; }
            set { this.AdjustmentSettingMediator.ScaleFactorCorrection = value; }
        }


         #endregion Public methods

        #region Dialog methods

        /// <summary>
        /// Executes when the user presses clicks on Ok button.
        /// </summary>
        public void OnOk()
        {
        }

        /// <summary>
        /// Executes when the user presses clicks on Cancel button.
        /// </summary>
        public void OnCancel()
        {
        }

        #endregion Dialog methods

        #region Property changed handlers

        /// <summary>
        /// Raises the change notifications for the selected parameter usages.
        /// </summary>
        private void NotifySelectedUsagesChanged()
        {
            // Property names are passed as strings, so they must be kept in step with the property
            // names if those are renamed.
            this.NotifyOfPropertyChange("SelectedRefractionCoefficientCorrectionUsage");
            this.NotifyOfPropertyChange("SelectedScaleFactorCorrectionUsage");
        }
        #endregion Property changed handlers
    }
}
