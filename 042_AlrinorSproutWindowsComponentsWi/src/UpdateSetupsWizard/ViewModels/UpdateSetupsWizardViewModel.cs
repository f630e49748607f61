/*
 * Runs a two-page wizard that recomputes TPS instrument setups in a project document and saves the
 * changed ones as one history operation. The constructor chooses the setups: the passed-in ones
 * that pass CanUpdate or, if none qualify, every qualifying setup in the document's query cache.
 * These are boxed as view models into a context that both pages share and that Finish reads back.
 * Finish adjusts each eligible grid node's setup, commits the modified ones and records their ids.
 * Once the operation is finalized, a report for those ids can be queued on the UI thread.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Alrinor.Sprout.Model;
    public sealed class UpdateSetupsWizardViewModel : WizardViewModelBase
    {
        #region Fields

        /// <summary>
        /// Shared state handed to both pages; Finish reads the grid nodes and the scale and report
        /// options from it.
        /// </summary>
        private readonly UpdateSetupsWizardContext updateSetupsWizardContext;

        #endregion

        #region Constructors

        public UpdateSetupsWizardViewModel(IDocumentContext documentContext, ICollection<TPSInstrumentSetup> tpsInstrumentSetups)
        {
            if (documentContext == null) 
            {
                throw new ArgumentNullException("documentContext");
            }
            // Only the project perspective is accepted; any other perspective makes construction
            // fail.
            if (!(documentContext.Perspective is ProjectPerspective))
            {
                throw new NotSupportedException();
            }
            DisplayName = Resources.Wizard_UpdateSetups_WizardDisplayName;
            List<TPSInstrumentSetup> setups = new List<TPSInstrumentSetup>();
            if (tpsInstrumentSetups != null && tpsInstrumentSetups.Count > 0) 
            {
                setups.AddRange(tpsInstrumentSetups.Where(CanUpdate));
            }
            // A null or empty selection, or one in which no setup qualifies, falls back to all
            // qualifying setups of the document.
            if (setups.Count == 0)
            {
                setups.AddRange(documentContext.QueryCache.TPSInstrumentSetups.Where(CanUpdate));
            }
            // Each setup is boxed into its domain view model, and the results are gathered into an
            // entity set owned by the context.
            updateSetupsWizardContext = new UpdateSetupsWizardContext(
                documentContext,
                setups
                    .Select(s => (TPSInstrumentSetupViewModel)SproutDomainViewModel.Box(s))
                    .ToEntitySet());
        }

        #endregion

        #region Properties

        internal UpdateSetupsWizardContext UpdateSetupsWizardContext
        {
            get { return updateSetupsWizardContext; }
        }

        #endregion

        #region Methods

        public override void Finish()
        {
            var ids = new HashSet<string>();
            List<Operation> operations = new List<Operation>();
            // Only children that are grid node view models are visited; other child kinds are
            // skipped.
            foreach (var node in UpdateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.OfType<NodeViewModel<TPSInstrumentSetupGridViewModel>>())
            {
                TPSInstrumentSetupGridViewModel tpsInstrumentSetup = node.Value;
                if (!tpsInstrumentSetup.CanUpdate)
                {
                    continue;
                }
                TPSInstrumentSetupViewModel setup = tpsInstrumentSetup.TPSInstrumentSetupViewModel;
                ITechnicalPoint technicalPoint = setup.TechnicalPoint;
                // Setups without a technical point or without horizontal coordinates are left
                // untouched and produce no operation.
                if (technicalPoint == null || !technicalPoint.HasXY())
                {
                    continue;
                }
                IQuality quality = setup.TechnicalPoint.Position?.Quality;
                // A quality whose six matrix entries are all NaN carries no values, so it is
                // cleared. If even one entry holds a number, for example Q22 = 0.004, the quality
                // is kept.
                if (quality != null
                    && double.IsNaN(quality.Q11)
                    && double.IsNaN(quality.Q12)
                    && double.IsNaN(quality.Q13)
                    && double.IsNaN(quality.Q22)
                    && double.IsNaN(quality.Q23)
                    && double.IsNaN(quality.Q33))
                {
                    setup.TechnicalPoint.Position.Quality = null;
                }
                // The scale source is reset for every setup method except known backsight.
                if (setup.SetupApplication.SetupMethod != TPSSetupMethod.KnownBacksight)
                {
                    setup.ResetScaleSource();
                }
                // A changed position gets its dimension recomputed from its coordinates before the
                // commit.
                if (setup.TechnicalPoint.Position is PositionViewModel position && position.IsDirty)
                {
                    position.Dimension = position.DimensionFromCoordinates();
                }
                setup.ApplyScale = UpdateSetupsWizardContext.ApplyScaleToObservations;
                ITPSSetupApplication application = setup.SetupApplication;
                // The context's choice is overridden when the scale is unusable. For example, with
                // ApplyScaleToObservations true, Scale 1.0002 and no CoordinatesFixed flag,
                // ApplyScale ends up false.
                if (application != null
                    && (double.IsNaN(application.Scale) || !application.SetupCalculationOptions.HasFlag(SetupCalculationOptions.CoordinatesFixed)))
                {
                    setup.ApplyScale = false;
                }
                // A setup is saved when it is dirty, or when its scale is applied and differs from
                // the applied distance scale beyond MathPrecision tolerance. For example, an
                // applied scale of 1.0 against a current scale of 1.0002 triggers a save. Only
                // saved ids are reported.
                if (setup.IsDirty
                    || (setup.ApplyScale && !MathPrecision.AlmostEqual(setup.AppliedHorizontalDistanceScale, setup.Scale())))
                {
                    setup.Commit();
                    operations.Add(Operation.Factory.NewModifyOperation(setup));
                    ids.Add(setup.Id);
                }
            }
            // All modifications are passed through the history as one single or composite
            // operation. The collected ids travel to the finalization callback.
            UpdateSetupsWizardContext.DocumentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations), o => OnOperationFinalized(o, ids), OperationNotificationOptions.Finalized);
            base.Finish();
        }

        /// <summary>
        /// Pages run in this order, settings first and computation second, over the same context.
        /// </summary>
        protected override IEnumerable<WizardPageViewModelBase> GetPages()
        {
            var context = UpdateSetupsWizardContext;
            yield return new WizardPageSettingsViewModel(context);            
            yield return new WizardPageComputationViewModel(context);
        }

        /// <summary>
        /// Typed as object so it can serve as a Where predicate; a non-null argument of another
        /// type fails the cast. It rejects null, calculated or external orientation azimuth, and a
        /// missing setup application, and it accepts only the five listed setup methods.
        /// </summary>
        private static bool CanUpdate(object tpsInstrumentSetup)
        {
            if (tpsInstrumentSetup == null)
            {
                return false;
            }
            if (((TPSInstrumentSetup)tpsInstrumentSetup).OrientationAzimuthSource == OrientationAzimuthSource.Calculated)
            {
                return false;
            }
            if (((TPSInstrumentSetup)tpsInstrumentSetup).SetupApplication == null)
            {
                return false;
            }
            TPSSetupMethod setupMethod = ((TPSInstrumentSetup)tpsInstrumentSetup).SetupApplication.SetupMethod;
            if (((TPSInstrumentSetup)tpsInstrumentSetup).OrientationAzimuthSource == OrientationAzimuthSource.External)
            {
                return false;
            }
            switch (setupMethod)
            {
                case TPSSetupMethod.KnownBacksight:
                case TPSSetupMethod.Measure:
                case TPSSetupMethod.Intersection2D:
                case TPSSetupMethod.Intersection3D:
                case TPSSetupMethod.FreeStation  :
                    return true;
                default:
                    return false;
            }
        }

        private void OnOperationFinalized(IOperation o, ISet<string> ids)
        {
            // A report opens only if something was modified, the user asked for a report and a
            // description exists. Opening it is queued on the UI thread.
            if (ids.Count > 0 && UpdateSetupsWizardContext.ShowReport && UpdateSetupsWizardContext.ReportDescription != null)
            {
                Execute.OnUIThreadAsync(() => OpenReport(UpdateSetupsWizardContext.ReportDescription, ids));
            }
        }

        private void OpenReport(ReportDescription reportDescription, ISet<string> ids)
        {
            // Ids are resolved again from the query cache; if none are found, nothing opens.
            IList<TPSInstrumentSetup> setups = UpdateSetupsWizardContext.DocumentContext.QueryCache.TPSInstrumentSetups.FindMany(ids);
            if (setups.Count == 0)
            {
                return;
            }
            // The command is looked up by name and runs only if it exists and accepts the built
            // parameters.
            ICommand report = ApplicationCommand.Create("OpenTPSInstrumentSetupReport", true);
            SetupsReportParameters reportParameters = CommandParametersFactory.NewSetupsReportCommandParameter(UpdateSetupsWizardContext.DocumentContext, reportDescription.Name, setups);
            if (report != null && report.CanExecute(reportParameters))
            {
                report.Execute(reportParameters);
            }
        }

        #endregion
    }
}
