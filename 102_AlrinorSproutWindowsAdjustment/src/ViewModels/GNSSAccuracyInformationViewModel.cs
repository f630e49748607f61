/*
 * Presents GNSS accuracy settings as a Caliburn.Micro screen with bindable properties for the
 * view. The properties cover baseline standard deviations, centring and height errors for
 * reference and rover, an a priori value, combo-box sources, selected usage modes, and OK and
 * Cancel handlers. In the code shown, each getter returns a constant: true, zero, null or the enum
 * default. Setters, both constructors, the handlers and UpdateProperties have empty bodies, so no
 * values pass between the view, the settings mediators and this class.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Settings;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Windows.Languages;
using Alrinor.Sprout.Licensing;
using System.ComponentModel.Composition;
using NLog;

namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
    public sealed class GNSSAccuracyInformationViewModel : 
        Screen, IHaveDisplayName
    {
        private readonly PersistenceSettingMediator<ProjectSettings> _projectSettingMediator;
        private readonly PersistenceSettingMediator<AdjustmentSettings> _adjustmentSettingMediator;
        /// <summary>
        /// A single NLog logger shared by all instances and named after this class by
        /// GetCurrentClassLogger.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public readonly EnumViewModel adjustmentGNSSStandardDeviationUsageViewModel; 
        public readonly EnumViewModel adjustmentGNSSCentringAndHeightErrorUsageViewModel;

        private bool _IsActiveProject;

        public GNSSAccuracyInformationViewModel(PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator) 
        {
        }

        public GNSSAccuracyInformationViewModel()
        {
        }

        #region Properties

        /// <summary>
        /// Enable flag for the centring and height error inputs; it yields true in every state, so
        /// those inputs stay editable.
        /// </summary>
        public bool CanEditGNSSCentringAndHeightErrors
        {
            get { return true; }
        }

        public bool CanEditGNSSStandardDeviation
        {
            get { return true; }
        }

        /// <summary>
        /// Overrides Screen's DisplayName, which Caliburn.Micro uses as the screen title; this
        /// getter yields null.
        /// </summary>
        public override string DisplayName
        {
            get { return null; }
        }

        /// <summary>
        /// Value bindings such as this one read zero, and any assigned value is dropped by the
        /// empty setter.
        /// </summary>
        public double StandardDeviationGNSSBaselineAbsolute
        {
            get { return 0; }
            set { }
        }

        public double GNSSReferenceCentringError
        {
            get { return 0; }
            set { }
        }
        public double GNSSRoverCentringError
        {
            get { return 0; }
            set { }
        }
        public double GNSSReferenceHeightError
        {
            get { return 0; }
            set { }
        }
        public double GNSSRoverHeightError
        {
            get { return 0; }
            set { }
        }

        public double StandardDeviationGNSSBaselineRelative
        {
            get { return 0; }
            set { }
        }

        public double AprioriGNSS
        {
            get { return 0; }
            set { }
        }

        public string Header
        {
            get { return null; }
        }

        /// <summary>
        /// Reports true regardless of project state, and only this class can assign it.
        /// </summary>
        public bool IsActiveProject
        {
            get
            {
                return true;
            }
            private set { }
        }

        /// <summary>
        /// Filter predicate for usage items; it accepts every item o, including null, so no
        /// standard deviation option is hidden.
        /// </summary>
        public bool FilterGNSSStandardDeviationUsage(object o)
        {
            return true;
        }

        /// <summary>
        /// Same rule as the standard deviation filter: each centring and height error usage item
        /// passes.
        /// </summary>
        public bool FilterGNSSCentringAndHeightErrorUsage(object o)
        {
            return true;
        }

        #region ObservableCollections for ComboBoxes

        /// <summary>
        /// Source for the centring and height error usage combo box; a null source shows as an
        /// empty list in a WPF ItemsSource binding.
        /// </summary>
        public EnumViewModel GNSSCentringAndHeightErrorsUsages
        {
            get
            {
                return null;
            }
        }

        public EnumViewModel GNSSStandardDeviationUsages
        {
            get
            {
                return null;
            }
        }

        #endregion
        #region User defined Settings

        /// <summary>
        /// Reads give default(StandardDeviationUsage), the enum member whose value is zero,
        /// whatever was last assigned.
        /// </summary>
        public StandardDeviationUsage SelectedGNSSStandardDeviationUsage
        {
            get { return default(StandardDeviationUsage); }
            set { }
        }

        public CentringAndHeightErrorUsage SelectedGNSSCentringAndHeightErrorsUsage
        {
            get { return default(CentringAndHeightErrorUsage); }
            set { }
        }

        #endregion
        #endregion

        #region Event Handler

        /// <summary>
        /// OK handler with an empty body, so confirming neither stores settings nor closes the
        /// screen.
        /// </summary>
        public void OnOk()
        {
        }

        public void OnCancel()
        {
        }

        #endregion
        /// <summary>
        /// Yields null, so callers must check for null before reading project settings through it.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get 
            {
                return null;
            }
        }

        private void UpdateProperties()
        {
        }
    }
}
