using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using DockPaneManager = Alrinor.Sprout.Windows.DockPaneManagerProvider;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Represents the view model for the GNSS antenna calibration add function
    /// </summary>
    internal class GNSSManagerAddCalibrationViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>,
        IHandle<ModelChangedEventArgs>
    {
        public GNSSManagerAddCalibrationViewModel(GNSSManagerContext gnssManagerContext, GNSSManagerActivityToolViewModel conductor, string commandKey)
            : base(gnssManagerContext, conductor, commandKey)
        {
        }

        #region Private Fields

        private readonly Dictionary<Dom.Gnss.AntennaCorrectionKind, HashSet<string>> gnssAntennaCalibrationSetNames =
            new Dictionary<Dom.Gnss.AntennaCorrectionKind, HashSet<string>>();

        private string agency;
        private Dom.Gnss.AntennaCorrectionKind antennaCorrectionKind;
        private string description;
        private GNSSAntennaCalibrationViewModel selectedGNSSAntennaCalibration;
        private readonly BindableCollection<GNSSAntennaCalibrationViewModel> selectedGNSSAntennaCalibrations =
            new BindableCollection<GNSSAntennaCalibrationViewModel>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the agency.
        /// </summary>
        /// <value>
        /// The agency.
        /// </value>
        public string Agency
        {
            get
            {
                return this.agency;
            }

            set
            {
                if (string.Equals(this.agency, value))
                {
                    return;
                }

                this.agency = value;
                this.NotifyOfPropertyChange("ValidateAgencyName");

                this.NotifyOfErrorChange("ValidateAgencyName");
            }
        }

        /// <summary>
        ///  Gets or sets the Antenna correction kind.
        /// </summary>
        /// <value>
        /// The Antenna correction kind.
        /// </value>
        public Dom.Gnss.AntennaCorrectionKind AntennaCorrectionKind
        {
            get
            {
                return this.antennaCorrectionKind;
            }

            set
            {
                if (Equals(this.antennaCorrectionKind, value))
                {
                    return;
                }

                this.antennaCorrectionKind = value;
                this.NotifyOfPropertyChange("ValidateCorrectionKind");
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (string.Equals(this.description, value))
                {
                    return;
                }

                this.description = value;
                this.NotifyOfPropertyChange("ValidateCorrectionKind");
            }
        }

        /// <summary>
        /// Gets or sets the selected GNSS antenna calibration.
        /// </summary>
        /// <value>
        /// The selected GNSS antenna calibration.
        /// </value>
        public GNSSAntennaCalibrationViewModel SelectedGNSSAntennaCalibration
        {
            get
            {
                return this.selectedGNSSAntennaCalibration;
            }

            set
            {
                if (Equals(this.selectedGNSSAntennaCalibration, value))
                {
                    return;
                }

                this.selectedGNSSAntennaCalibration = value;
                this.NotifyOfPropertyChange(() => this.SelectedGNSSAntennaCalibration);
            }
        }

        /// <summary>
        /// Gets or sets the selected calibrations.
        /// </summary>
        /// <value>
        /// The selected calibrations.
        /// </value>
        public BindableCollection<GNSSAntennaCalibrationViewModel> SelectedGNSSAntennaCalibrations
        {
            get
            {
                return this.selectedGNSSAntennaCalibrations;
            }
        }

        #endregion

        #region Methods

        #region Overrides of ActivityItemViewModel

        /// <inheritdoc />
        public override void Apply()
        {
            base.Apply();

            // Rules are evaluated by base.Apply(); any remaining error aborts before anything is
            // copied, so an empty or duplicate agency never reaches the catalog.
            if (this.ValidationContext.HasAnyErrors)
            {
                return;
            }

            var operations = new List<Operation>();
            foreach (var c in this.SelectedGNSSAntennaCalibrations)
            {
                var gNSSAntennaCalibration = c.GNSSAntenna as GNSSAntennaViewModel;
                if (gNSSAntennaCalibration == null)
                {
                    continue;
                }

                // An antenna that already holds a calibration with this agency and correction kind
                // is skipped whole. The agency match here is case-sensitive, while the uniqueness
                // check uses the case-insensitive name sets.
                if (gNSSAntennaCalibration.Calibrations.Any(i => this.GetExistCalibration(i)))
                {
                    continue;
                }

                var calibration = c.BoxedObject as GNSSAntennaCalibration;

                if (calibration == null)
                {
                    continue;
                }

                // A calibration already under the target agency is not copied onto itself. This
                // comparison is case-sensitive.
                if (calibration.Agency == this.Agency)
                {
                    continue;
                }

                // Only calibrations of the chosen correction kind are copied; others stay in the
                // selection but are ignored here.
                if (calibration.CorrectionKind != this.AntennaCorrectionKind)
                {
                    continue;
                }

                // SourceAgency keeps the first agency in a chain of copies: a calibration copied
                // from "A" records "A", and a copy of that copy still records "A" rather than the
                // intermediate agency.
                var clonedCalibration = new GNSSAntennaCalibration(calibration)
                {
                    Agency = this.Agency,
                    Description = this.Description,
                    SourceAgency = string.IsNullOrEmpty(calibration.SourceAgency) ? calibration.Agency : calibration.SourceAgency,
                    DataSource = DataSource.UserEntered,
                    CalibrationFlags = GNSSAntennaCalibrationFlags.None
                };
                // The clone is boxed against the antenna view model and committed before the
                // modify operation is built, so each operation captures the antenna with its new
                // calibration.
                gNSSAntennaCalibration.Calibrations.Add(
                    gNSSAntennaCalibration.TryBoxAdditional<GNSSAntennaCalibrationViewModel>(clonedCalibration));
                gNSSAntennaCalibration.Commit();
                operations.Add(Operation.Factory.NewModifyOperation(gNSSAntennaCalibration));
            }

            // All copies go to history as one operation, so a single undo removes the whole new
            // set. This also runs when every entry was skipped and the list is empty.
            this.DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));

            // Hiding the workbench pane raises PaneStateChanged, whose handler clears the
            // selection while this view model is active.
#if OTHER_DOMAIN_VERSION
            DockPaneManager.Instance.SetPaneVisibility(
                WellKnownPaneKeys.GNSSCategoryWorkbench, false, true);
#endif
        }

        /// <inheritdoc />
        public override void Cancel()
        {
            base.Cancel();
#if OTHER_DOMAIN_VERSION
            DockPaneManager.Instance.SetPaneVisibility(
                WellKnownPaneKeys.GNSSCategoryWorkbench, false, true);
#endif
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns> collection of validation rules </returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return
                ValidationRuleContainer.Simple(this, "ValidateAgencyName", this.ValidateAgencyName);
            yield return
                ValidationRuleContainer.Simple(
                    this, "ValidateCorrectionKind", this.ValidateCorrectionKind);
        }

        /// <summary>
        /// Initializes the user interface element with the specified object.
        /// </summary>
        /// <param name="o">The object to initialize.</param>
        public override void Initialize(object o)
        {
            var param = o as GNSSAntennaCalibrationParameters;
            if (param == null)
            {
                return;
            }

            // The correction kind is set before the default name is built, because
            // GetNewCalibrationSetName looks up existing names for that kind.
            this.AntennaCorrectionKind = param.AntennaCorrectionKind;
            // With no agency given, a numbered default name is chosen so it does not collide with
            // existing sets of the same kind.
            this.Agency = string.IsNullOrEmpty(param.Agency) ? this.GetNewCalibrationSetName() : param.Agency;
            this.Description = string.Empty;

            using (var appender = new BindableCollectionAppender<GNSSAntennaCalibrationViewModel>(this.SelectedGNSSAntennaCalibrations))
            {
                appender.Clear();

                // One calibration per antenna: references are deduplicated by IGSName, ignoring
                // case, and the first reference for an antenna wins.
                var existCalibrationSet = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                if (param.ObjectReferences != null)
                {
                    var queryCache = this.DocumentContext.QueryCache.GNSSAntennas;
                    foreach (var c in param.ObjectReferences)
                    {
                        var gnssAntenna = queryCache.Find(c.RootId);
                        if (gnssAntenna == null)
                        {
                            continue;
                        }

                        if (existCalibrationSet.Contains(gnssAntenna.IGSName))
                        {
                            continue;
                        }

                        var calibration = c.GetLeaf<IGNSSAntennaCalibration>(gnssAntenna);
                        if (calibration == null)
                        {
                            continue;
                        }

                        var gNSSAntennaViewModel = (GNSSAntennaViewModel)SproutDomainViewModel.Box(gnssAntenna);

                        var selectedCalibration =
                            gNSSAntennaViewModel.TryBoxAdditional<GNSSAntennaCalibrationViewModel>(calibration);
                        // The antenna link is set here because Apply reads GNSSAntenna to find
                        // where to add the clone.
                        selectedCalibration.GNSSAntenna = gNSSAntennaViewModel;
                        existCalibrationSet.Add(gnssAntenna.IGSName);
                        appender.Add(selectedCalibration);
                    }
                }
            }

            // The first entry becomes current, or null when nothing resolved.
            this.SelectedGNSSAntennaCalibration = this.SelectedGNSSAntennaCalibrations.FirstOrDefault();
            this.GNSSManagerContext.SelectTab(typeof(GNSSManagerAddCalibrationViewModel));
        }

        /// <summary>
        /// Removes an antenna from calibration set.
        /// </summary>
        public void RemoveFromCalibrationSet()
        {
            // At least one calibration always stays in the set; removing the last one is ignored.
            if (this.SelectedGNSSAntennaCalibrations.Count > 1)
            {
                this.SelectedGNSSAntennaCalibrations.Remove(this.SelectedGNSSAntennaCalibration);
                this.SelectedGNSSAntennaCalibration = this.SelectedGNSSAntennaCalibrations.FirstOrDefault();
            }
        }

        #endregion

        #region Interface Implementations

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Global catalog changes only matter when this panel edits the predefined catalog;
            // project documents are refreshed through ModelChangedEventArgs instead.
            if (!(this.DocumentContext is PredefinedDocumentContext))
            {
                return;
            }

            // Only changes to the GNSS calibration catalog affect set names.
            if (message.GlobalCatalogId != Properties.Resources.TextModuleGNSSCalibration)
            {
                return;
            }

            if (message.Reload)
            {
                this.ReloadGNSSAntennaCalibrationSetNames();
            }
            else if (message.AnyChangesOfType<GNSSAntenna>())
            {
                this.ReloadGNSSAntennaCalibrationSetNames();
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            var documentContext = this.DocumentContext;

            Workspace.IPerspective perspective = documentContext == null ? null : documentContext.Perspective;
            // Model changes are only handled inside a project perspective; a null document context
            // is treated as not applicable.
            if (!(perspective is Workspace.Project.ProjectPerspective))
            {
                return;
            }

            if (message.Reload)
            {
                this.ReloadGNSSAntennaCalibrationSetNames();
            }
            else if (message.AnyChangesOfType<GNSSAntenna>())
            {
                this.ReloadGNSSAntennaCalibrationSetNames();
            }
        }

        /// <note type="implement">
        /// Template method : the per view model type implementation, needs to check command parameter for acutal type and its requirements with regards to object state
        /// </note>
        protected override bool CanRunCommand(object obj)
        {
            var antennaCalibrationParam = obj as GNSSAntennaCalibrationParameters;
            if (antennaCalibrationParam == null)
            {
                return false;
            }

            // The command needs at least one referenced calibration and a real correction kind,
            // matching what ValidateCorrectionKind later requires.
            if (antennaCalibrationParam.ObjectReferences == null ||
                !antennaCalibrationParam.ObjectReferences.Any())
            {
                return false;
            }

            if (antennaCalibrationParam.AntennaCorrectionKind == Dom.Gnss.AntennaCorrectionKind.None)
            {
                return false;
            }

            return true;
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Subscribed on activate and removed on deactivate, so pane events do not reach an
            // inactive panel.
            Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;
            // Names are rebuilt on every activation so the uniqueness check sees the current
            // catalog.
            this.ReloadGNSSAntennaCalibrationSetNames();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
#if OTHER_DOMAIN_VERSION
            DockPaneManager.Instance.PaneStateChanged -= this.OnPaneStateChanged;
#endif
        }

        #endregion

        #region Internal Logic

        private string GetNewCalibrationSetName()
        {
            HashSet<string> calibrationNames;
            // With no sets for this kind yet, the base name is used as is; otherwise a number is
            // appended when the base name is taken.
            return !this.gnssAntennaCalibrationSetNames.TryGetValue(this.antennaCorrectionKind, out calibrationNames)
                ? Properties.Resources.GNSSManager_NewCalibrationSet
                : NumberedNameBuilder.AppendNumberIfNameExits(
                    Properties.Resources.GNSSManager_NewCalibrationSet, calibrationNames);
        }

        private bool IsAgencyNameUnique()
        {
            HashSet<string> names;
            // Uniqueness applies per correction kind: the same agency may exist under another
            // kind. Name matching ignores case, so "Set" and "SET" clash.
            return !this.gnssAntennaCalibrationSetNames.TryGetValue(this.antennaCorrectionKind, out names)
                   || !names.Contains(this.Agency);
        }

        private void OnPaneStateChanged(object sender, EventArgs e)
        {
            var paneArgs = e as PaneStateChangedEventArgs;
            if (paneArgs == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            if (!string.Equals(paneArgs.PaneKey, WellKnownPaneKeys.GNSSCategoryWorkbench))
            {
                return;
            }
#endif

            // Only hiding the GNSS workbench clears the selection; showing it leaves the selection
            // untouched.
            if (paneArgs.IsVisible)
            {
                return;
            }

            if (this.IsActive)
            {
                this.SelectedGNSSAntennaCalibrations.Clear();
                this.SelectedGNSSAntennaCalibration = null;
            }
        }

        private void ReloadGNSSAntennaCalibrationSetNames()
        {
            // Rebuilt from scratch, so agencies deleted since the last load drop out of the
            // lookup.
            this.gnssAntennaCalibrationSetNames.Clear();

            var antennas = this.DocumentContext.QueryCache.GNSSAntennas.SelectMany(gnssAntenna => gnssAntenna.Calibrations);

            foreach (var calibration in antennas)
            {
                // Sets are grouped by correction kind; each set uses case-insensitive matching and
                // ignores duplicate agencies.
                this.gnssAntennaCalibrationSetNames.GetOrAdd(
                    calibration.CorrectionKind, _ => new HashSet<string>(StringComparer.InvariantCultureIgnoreCase))
                    .Add(calibration.Agency);
            }
        }

        private string ValidateAgencyName()
        {
            // An empty agency and a duplicate agency share one message.
            if (string.IsNullOrEmpty(this.Agency))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return this.IsAgencyNameUnique() ? string.Empty : Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }

        private string ValidateCorrectionKind()
        {
            if (this.AntennaCorrectionKind == Dom.Gnss.AntennaCorrectionKind.None)
            {
                return Properties.Resources.ToolTip_Invalid_Calibration_Type;
            }

            return string.Empty;
        }

        private bool GetExistCalibration(IGNSSAntennaCalibration c)
        {
            // Agency comparison here is ordinal and case-sensitive, unlike the name sets used for
            // validation.
            return c.CorrectionKind == this.AntennaCorrectionKind
                   && string.Equals(c.Agency, this.Agency);
        }

        #endregion

        #endregion
    }
}
