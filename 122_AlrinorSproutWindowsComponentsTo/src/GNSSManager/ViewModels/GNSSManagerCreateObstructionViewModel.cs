using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Gnss.Validation;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.Events;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Geospatial.Events;
using Alrinor.Sprout.Windows.UserControls;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// View Model for GNSSManagerCreateObstructionActivityTool
    /// </summary>
    internal sealed partial class GNSSManagerCreateObstructionViewModel : ActivityItemViewModel
    {
        private const string GNSSManagerPaneName = "GNSSManagerPane";

        private readonly IGNSSObstructionCoordinator coordinator;

        private GNSSObstructionViewModel gnssObstructionViewModel;

        private SiteViewModel siteViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSManagerCreateObstructionViewModel"/> class.
        /// </summary>
        /// <param name="gnssManagerContext">Gnss manager context instance</param>
        /// <param name="conductor">Screen conductor instance.</param>
        /// <param name="commandKey">Command key to be used when showing tool</param>
        internal GNSSManagerCreateObstructionViewModel(GNSSManagerContext gnssManagerContext, GNSSManagerActivityToolViewModel conductor, string commandKey)
            : base(gnssManagerContext, conductor, commandKey)
        {
            this.Title = Properties.Resources.GNSSManager_NewGNSSObstruction;
            // Stays null when no coordinator is exported, so every use below checks for null.
            // SingleOrDefault throws if more than one is exported.
            this.coordinator = ServiceProvider.Current.GetExports<IGNSSObstructionCoordinator>()
                .SingleOrDefault()?.Value;
        }

        /// <summary>
        /// Gets the apply button text.
        /// </summary>
        public override string ApplyButtonText => Properties.Resources.GNSSManager_Create;

        /// <summary>
        /// Gets or sets the GNSS obstruction name.
        /// </summary>
        public string GNSSObstructionName
        {
            get
            {
                // With no obstruction the name reads as empty, so validation reports it as
                // missing.
                if (this.GNSSObstructionViewModel == null)
                {
                    return string.Empty;
                }

                return this.GNSSObstructionViewModel.Name;
            }

            set
            {
                // Skips unchanged values, which avoids redundant change and error notifications.
                // The error notification re-runs name validation.
                if (this.GNSSObstructionViewModel != null && !string.Equals(this.GNSSObstructionViewModel.Name, value))
                {
                    this.GNSSObstructionViewModel.Name = value;
                    this.NotifyOfPropertyChange(nameof(this.GNSSObstructionName));
                    this.NotifyOfErrorChange(nameof(this.GNSSObstructionName));
                }
            }
        }

        /// <summary>
        /// Gets the GNSS obstruction view model.
        /// </summary>
        public GNSSObstructionViewModel GNSSObstructionViewModel
        {
            get
            {
                return this.gnssObstructionViewModel;
            }

            private set
            {
                this.gnssObstructionViewModel = value;
            }
        }

        /// <summary>
        /// Gets the currently selected Site.
        /// </summary>
        public SiteViewModel SiteViewModel
        {
            get
            {
                return this.siteViewModel;
            }

            private set
            {
                this.siteViewModel = value;
            }
        }

        /// <summary>
        /// Execute the Apply command.
        /// </summary>
        public override void Apply()
        {
            base.Apply();

            if (this.SiteViewModel == null || this.ValidationContext.HasAnyErrors)
            {
                return;
            }

            if (!this.HasAnyErrors(this.GNSSObstructionViewModel))
            {
                return;
            }

            // A site with no obstruction list gets one created before the add.
            if (this.SiteViewModel.Obstructions == null)
            {
                this.SiteViewModel.Obstructions = new List<IGNSSObstruction>();
            }

            // The new obstruction is appended at the end. The selection in OnOperationFinalized
            // relies on it being the last entry.
            this.SiteViewModel.Obstructions.Add(this.GNSSObstructionViewModel);

            // The site view model is committed before the operation is queued, so the operation
            // sees the added obstruction.
            this.SiteViewModel.Commit();

            // A site not yet persisted is recorded as a create of its underlying entity. An
            // existing site is recorded as a modify. Either way the change becomes undoable
            // through the catalog history.
            this.DocumentContext.Catalog.History.Do(
                this.SiteViewModel.IsTransientNoThrow() ? Operation.Factory.NewCreateOperation(this.SiteViewModel.BoxedObject as IEntity) :
                 Operation.Factory.NewModifyOperation(this.SiteViewModel),
                 this.OnOperationFinalized,
                 OperationNotificationOptions.Finalized);

            // Hides the manager pane once the change is queued. Cleanup runs later, when the
            // operation is finalized.
            DockPaneManagerProvider.Instance.SetPaneVisibility(GNSSManagerPaneName, false, true);
        }

        /// <summary>
        /// Cancel the dialog.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            // Drops the site so validation and Apply have no target until a site is set again.
            this.SiteViewModel = null;

            this.SetDefaultGNSSObstructionViewModel();

            DockPaneManagerProvider.Instance.SetPaneVisibility(GNSSManagerPaneName, false, true);

            if (this.coordinator != null)
            {
                // Removes the preview of the abandoned obstruction.
                this.coordinator.ActiveGNSSObstruction = null;
            }
        }

        /// <summary>
        /// Returns the validation rules.
        /// </summary>
        /// <returns>Validation rules IEnumerable</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, nameof(this.GNSSObstructionName), this.ValidateGNSSObstructionName);
        }

        /// <summary>
        /// Imports the GNSS obstruction.
        /// </summary>
        public void ImportGNSSObstruction()
        {
            if (this.GNSSObstructionViewModel == null)
            {
                return;
            }

            List<(double Azimuth, double Elevation)> obstructionData = GNSSDataManager.ImportGNSSObstruction();
            // An empty import leaves the current obstruction and its outline untouched.
            if (obstructionData.Count <= 0)
            {
                return;
            }

            // Builds a fresh obstruction that keeps the typed name and description. The imported
            // points then replace the default outline.
            this.SetDefaultGNSSObstructionViewModel(this.GNSSObstructionViewModel.Name, this.GNSSObstructionViewModel.Description);
            // Imported tuples are azimuth-first but the constructor is elevation-first, so the
            // fields are swapped here on purpose.
            this.GNSSObstructionViewModel.ElevationAzimuth = obstructionData.Select(value => new GNSSElevationAzimuth(value.Elevation, value.Azimuth)).ToList();

            if (this.coordinator == null)
            {
                return;
            }

            // Shows the imported outline as the active obstruction. This is skipped when no
            // coordinator export exists.
            this.coordinator.ActiveGNSSObstruction = this.GNSSObstructionViewModel;
        }

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Keeps an existing obstruction on reactivation, so edits in progress survive
            // switching away.
            if (this.GNSSObstructionViewModel == null)
            {
                this.SetDefaultGNSSObstructionViewModel();
            }
        }

        /// <summary>
        /// Called when shutting down.
        /// </summary>
        /// <param name="close">Close view value.</param>
        protected override void OnDeactivate(bool close)
        {
            // Clears the active obstruction only when the panel closes, not when it is just
            // deactivated.
            if (close && this.coordinator != null)
            {
                this.coordinator.ActiveGNSSObstruction = null;
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Creates a list of default elevation azimuth values for a new GNSSObstruction. The default values
        /// will be 0 to 360 degrees in 30 degree steps, at the cut-off angle above the horizon.
        /// </summary>
        /// <returns>The default elevation azimuth list.</returns>
        private List<GNSSElevationAzimuth> CreateDefaultElevationAzimuthValues()
        {
            List<GNSSElevationAzimuth> elevationAzimuthValues = new List<GNSSElevationAzimuth>();

            // Falls back to the default settings' cut-off angle when any link in the document's
            // settings chain is null.
            double cutOffAngle = this.DocumentContext?.GNSSSettings?.Current?.ProcessingParameters?.CutOffAngle ?? GNSSSettings.Default.ProcessingParameters.CutOffAngle;
            double currentAngle = 0;

            // The number of default steps (12).
            while (elevationAzimuthValues.Count < 12)
            {
                // The constructor takes elevation first, then azimuth, so every default point sits
                // at the cut-off elevation.
                elevationAzimuthValues.Add(new GNSSElevationAzimuth(cutOffAngle, currentAngle));

                // 30 degrees in radians (π/6). Twelve steps give azimuths 0, 30, ... 330 degrees,
                // so 360 is never added and the outline does not repeat its start point.
#if OTHER_DOMAIN_VERSION
                currentAngle += 30.0 / 180.0 * Math.PI;
#endif
            }

            return elevationAzimuthValues;
        }

        private void OnOperationFinalized(IOperation o)
        {
            // Clears the site and starts a new default obstruction so the panel is ready for
            // another create.
            this.SiteViewModel = null;
            this.SetDefaultGNSSObstructionViewModel();

            if (!(o is Operation operation) || operation.Context?.Entity == null)
            {
                return;
            }

            // Looks the site up again in the query cache by id, so the selection refers to the
            // stored site rather than the view model.
            Site site = this.DocumentContext.QueryCache.Sites.Find(((Identifyable)operation.Context.Entity).Id);

            if (site?.Obstructions == null || site.Obstructions.Count <= 0)
            {
                return;
            }

            // Selection is posted to the UI thread because the finalized callback may run
            // elsewhere. The reference is resolved at selection time, and it picks the last
            // obstruction in the list.
            Execute.OnUIThreadAsync(() =>
            {
                // Following the creation of the GNSSObstruction, the TransformedObstructionSkyPlot
                // must be notified that the new GNSSObstruction is added
                this.DocumentContext.SelectionManager.Select(
                  this,
                  new SelectedItem(
                    ObjectReference.Create<Site, IGNSSObstruction>(
                        site,
                        s => s.Obstructions[s.Obstructions.Count - 1])));
            });
        }

        /// <summary>
        /// Sets the default GNSS obstruction view model.
        /// </summary>
        /// <param name="name">If supplied, creates an obstruction based on this name.</param>
        /// <param name="description">If supplied, adds a description.</param>
        private void SetDefaultGNSSObstructionViewModel(string name = null, string description = null)
        {
            GNSSObstruction gnssObstruction = new GNSSObstruction()
            {
                Name = name ?? Properties.Resources.GNSSManager_NewGNSSObstruction,
                Description = description,
                ElevationAzimuth = this.CreateDefaultElevationAzimuthValues()
            };

            // Refresh re-reads every bound property, because the whole obstruction was replaced.
            this.GNSSObstructionViewModel = (GNSSObstructionViewModel)SproutDomainViewModel.Box(gnssObstruction);
            this.Refresh();
        }

        /// <summary>
        /// Validates the GNSS obstruction name.
        /// </summary>
        /// <returns>Empty string if validation succeeds, error message if not.</returns>
        private string ValidateGNSSObstructionName()
        {
            if (string.IsNullOrEmpty(this.GNSSObstructionName))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty;
            }

            if (this.SiteViewModel == null)
            {
                // Without a site, only emptiness can be checked.
                return string.Empty;
            }

            // Uniqueness is exact and case-sensitive, following the default string comparer of the
            // hash set. A null obstruction list counts as no conflict.
            return this.SiteViewModel.Obstructions == null || !this.SiteViewModel.Obstructions.Select(o => o.Name).ToHashSet().Contains(this.GNSSObstructionName) ?
                    string.Empty : Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }
    }
}
