/*
 * Runs a three-page wizard that shifts, rotates and scales the selected entities. The constructor
 * wraps the entities in one shared context that every page receives, and it subscribes to the
 * context's info changes to refresh the information area and the ordinate provider binding. Finish
 * unsubscribes, commits any pending parameter edits and records one operation in the catalog
 * history. That operation covers the valid technical points, scans and IFC models, and Finish can
 * then open a report on the UI thread.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using System.Windows.Input;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// This view model contains the logic of the shift, rotate and scale wizard.
    /// </summary>
    public sealed class ShiftRotateScaleWizardViewModel : WizardViewModelBase
    {
        /// <summary>
        /// Shared state handed to every page and read again in Finish: entities, transformation
        /// view models, result and report settings.
        /// </summary>
        private readonly ShiftRotateScaleWizardContext shiftRotateScaleWizardContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShiftRotateScaleWizardViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="entities">The entities.</param>
        public ShiftRotateScaleWizardViewModel(IDocumentContext documentContext, IEnumerable<Model.IEntity> entities)
        {
            if (entities == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            DisplayName = Resources.Wizard_ShiftRotateScale_DisplayName;
            // An existing EntitySet is reused as is; any other sequence is copied into a new
            // EntitySet.
            this.shiftRotateScaleWizardContext = new ShiftRotateScaleWizardContext(documentContext, entities as Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Model.IEntity> ?? new Alrinor.Sprout.Model.EntitySet<Alrinor.Sprout.Model.IEntity>(entities));
            // The only unsubscription is at the start of Finish.
            this.shiftRotateScaleWizardContext.InfoChanged += this.OnInfoChanged;

            InformationArea = new WizardInformationAreaViewModel();
        }

        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        /// <value>
        /// The ordinate provider.
        /// </value>
        public Workspace.Project.OrdinateProvider OrdinateProvider => this.shiftRotateScaleWizardContext.OrdinateProvider;

        /// <summary>
        /// Finishes this instance.
        /// </summary>
        public override void Finish()
        {
            // This is done before any early return, so the wizard stops reacting to info changes
            // even when nothing gets applied.
            this.shiftRotateScaleWizardContext.InfoChanged -= this.OnInfoChanged;

            // If no transformation was chosen, the method returns without recording anything and
            // without calling base.Finish.
            if (this.shiftRotateScaleWizardContext.TransformationViewModel == null || this.shiftRotateScaleWizardContext.TransformationParamViewModel == null)
            {
                return;
            }

            if (this.shiftRotateScaleWizardContext.Entities.Count == 0)
            {
                return;
            }

            // commit pending changes
            var viewModel = this.shiftRotateScaleWizardContext.TransformationParamViewModel;

            // Pending edits are committed first so that BoxedObject carries the latest parameter
            // values.
            if (viewModel.IsDirty)
            {
                viewModel.Commit();
            }
            
            // If the boxed object is not a TransformationParam, nothing is applied.
            var model = viewModel.BoxedObject as Dom.CoordinateSystems.Transformations.TransformationParam;

            if (model == null)
            {
                return;
            }

            // If Catalog or History is null, no operation is recorded, but base.Finish and the
            // report still run.
            var history = this.shiftRotateScaleWizardContext.Catalog?.History;

            // Only technical points that pass IsValidTechnicalPoint are transformed, while every
            // scan and IFC model in the selection is included; all of them go into a single
            // history entry.
            history?.Do(new ShiftRotateScaleOperation(model, this.shiftRotateScaleWizardContext.Entities.OfType<ITechnicalPoint>().Where(ShiftRotateScaleWizardContext.IsValidTechnicalPoint), this.shiftRotateScaleWizardContext.Entities.OfType<Dom.Features.IScan>(), this.shiftRotateScaleWizardContext.Entities.OfType<IIfcModel>()));

            base.Finish();

            // check box
            if (this.shiftRotateScaleWizardContext.ShowReport && this.shiftRotateScaleWizardContext.ReportDescription != null)
            {
                // The report is queued asynchronously on the UI thread, after base.Finish has run.
                Execute.OnUIThreadAsync(() =>
                {
                    this.OpenReport(this.shiftRotateScaleWizardContext.ReportDescription);
                });
            }
        }

        /// <summary>
        /// Gets the pages.
        /// </summary>
        /// <value>
        /// The pages.
        /// </value>
        protected override IEnumerable<WizardPageViewModelBase> GetPages()
        {
            // The pages appear in this order, and all of them share the same context instance.
            yield return new WizardPageSettingsViewModel(this.shiftRotateScaleWizardContext);
            yield return new WizardPageMatchPointsViewModel(this.shiftRotateScaleWizardContext);
            yield return new WizardPageResultsViewModel(this.shiftRotateScaleWizardContext);
        }

        /// <summary>
        /// The context raises InfoChanged with the info dictionary as the sender, so any other
        /// sender is ignored.
        /// </summary>
        private void OnInfoChanged(object sender, EventArgs e)
        {
            if (sender is Dictionary<string, object> info)
            {
                this.InformationArea.SetInformation(info);

                // OrdinateProvider is read through from the context, so bindings are told to
                // re-read it.
                this.NotifyOfPropertyChange(nameof(this.OrdinateProvider));
            }
        }

        private void OpenReport(ReportDescription reportDescription)
        {
            // Without a computed result, no report is opened.
            if (this.shiftRotateScaleWizardContext.ShiftRotateScaleResult != null)
            {
                // The command is looked up by name and may be null, which is checked before it is
                // executed.
                var openReportCommand = ApplicationCommand.Create("OpenShiftRotateScaleReport", true);

                var parameters = CommandParametersFactory.NewShiftRotateScaleReportCommandParameter(this.shiftRotateScaleWizardContext, reportDescription.Name, this.shiftRotateScaleWizardContext.ShiftRotateScaleResult);

                if (openReportCommand != null)
                {
                    if (openReportCommand.CanExecute(parameters))
                    {
                        openReportCommand.Execute(parameters);
                    }
                }
            }
        }
    }
}
