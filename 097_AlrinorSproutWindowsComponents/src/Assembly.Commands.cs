namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// The assembly's shared state, its delete command and the can-execute caches of its report commands.
    /// </summary>
    public abstract partial class Assembly
    {
        static Assembly()
        {
            SproutWindowManager = new Lazy<ISproutWindowManager>(() => ServiceProvider.Current.GetExport<ISproutWindowManager>().Value);
            DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
            HelpBrowserBridge = new HelpBrowserBridge();

            // Any entity may be deleted unless CanDeleteEntity excludes it (layers other than survey layers, read-only
            // alignments, transient entities); every deletion is confirmed through feedback.
            ValidDeleteTypes = new HashSet<Type> { typeof(IEntity) };
            SuppressFeedbackDeleteTypes = new HashSet<Type>();
        }

        /// <summary>
        /// Deletes the deletable entities and referenced objects of the parameters as one operation of their document's
        /// catalog; its feedback is suppressed only when every entity is of a kind that needs none.
        /// </summary>
        private static void Delete(object obj)
        {
            if (!CanDelete(obj))
            {
                return;
            }

            var deleteParameters = (DeleteParameters)obj;
            var documentContext = deleteParameters.DocumentContext;
            if (documentContext == null && !DocumentContextManager.Value.TryGetProjectDocumentContext(out documentContext))
            {
                return;
            }

            var entities = new List<IEntity>();
            if (deleteParameters.ObjectProviders != null)
            {
                entities.AddRange(deleteParameters.ObjectProviders.Select(d => d.GetObject()).Where(CanDeleteEntity));
            }

            if (deleteParameters.ObjectReferences != null)
            {
                entities.AddRange(deleteParameters.ObjectReferences.WhereNotNull().Where(CanDeleteReference)
                    .Select(r => r.TryGetObject(documentContext.Resolver)).OfType<IEntity>());
            }

            if (entities.Count == 0)
            {
                return;
            }

            var operation = Operation.Factory.NewDeleteOperation(entities.Distinct());
            if (operation == null)
            {
                return;
            }

            operation.SuppressFeedback = entities.All(CanSupressDeleteFeedback);
            documentContext.Catalog.History.Do(operation);
        }

        /// <summary>
        /// True while a project is open whose reference is not read-only.
        /// </summary>
        private static bool IsProjectEditable()
        {
            var project = ProjectPerspective.ActiveProject;
            return project?.Catalog?.ProjectReference != null && !Model.MetadataProviderExtensions.IsReadOnly(project.Catalog.ProjectReference);
        }

        /// <summary>
        /// Binds the Delete key of every window to the command.
        /// </summary>
        private static void RegisterDeleteShortcut(ICommand command)
        {
            CommandManager.RegisterClassInputBinding(typeof(Window), new KeyBinding(command, Key.Delete, ModifierKeys.None));
        }

        /// <summary>
        /// An image group or an MVS processing result can be reported when the report factory accepts it with the given settings.
        /// </summary>
        private static bool CanOpenImagingReport(object imagingEntity, Dom.Persistence.Settings.IUnitSettings unitSettings, Dom.Persistence.Settings.IImagingSettings imagingSettings)
        {
            if (imagingEntity is Dom.Imaging.IImageGroup imageGroup)
            {
                return ReportFactory.CanGenerateMvsProcessingReport(imageGroup, unitSettings, imagingSettings);
            }

            return imagingEntity is Dom.Imaging.Applications.IMvsProcessingResult mvsProcessingResult
                && ReportFactory.CanGenerateMvsProcessingReport(mvsProcessingResult, unitSettings, imagingSettings);
        }

        /// <summary>
        /// A traverse can be reported with the stored adjustment of its least-squares result, when it has one.
        /// </summary>
        private static bool CanGenerateTraverseReport(object reportParameters, Dom.Tps.Applications.ITPSTraverseApplication tpsTraverseApplication)
        {
            var (adjustmentKernelResult, adjustmentResult) = TryGetAdjustmentKernelResult(reportParameters, tpsTraverseApplication);
            return ReportFactory.CanGenerateTraverseReport(tpsTraverseApplication, adjustmentKernelResult, adjustmentResult);
        }

        /// <summary>
        /// A planning can be reported when the report factory accepts it with the document's unit settings.
        /// </summary>
        private static bool IsReportablePlanning(BaseCommandParameters parameters, IGNSSPlanning planning)
        {
            return ReportFactory.CanGenerateGNSSPlanningReport(planning, parameters.DocumentContext?.UnitSettings?.Current);
        }

        /// <summary>
        /// A level line can be reported once it holds setups to book.
        /// </summary>
        private static bool IsReportableLevelLine(ILevelLineApplication levelLineApplication)
        {
            return levelLineApplication?.LevelSetups != null && levelLineApplication.LevelSetups.Count > 0;
        }

        // The report commands' can-execute checks wait until the query cache has built the collections they read.
        private static Task<bool> CanOpenStakedPointsReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.TechnicalPoints.Any());

        private static bool CanOpenStakedPointsReportIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.TechnicalPoints.IsCreated);

        private static Task<bool> CanOpenRoadSurveyReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.TechnicalPoints.Any());

        private static bool CanOpenRoadSurveyReportAsyncIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.TechnicalPoints.IsCreated);

        private static Task<bool> CanOpenLevelApplicationsReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.LevelLineApplications.Any());

        private static bool CanOpenLevelApplicationsReportIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.LevelLineApplications.IsCreated);

        private static Task<bool> CanOpenLineAreaReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.Lines.Any(), q => q.Areas.Any());

        private static bool CanOpenLineAreaReportIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.Lines.IsCreated, q => q.Areas.IsCreated);

        private static Task<bool> CanOpenSurfaceReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.Surfaces.Any());

        private static bool CanOpenSurfaceReportAsyncIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.Surfaces.IsCreated);

        private static Task<bool> CanOpenGNSSBaselineReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.GNSSBaselines.Any());

        private static bool CanOpenGNSSBaselineReportAsyncIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.GNSSBaselines.IsCreated);

        private static Task<bool> CanOpenTPSMeasurementReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.TPSMeasurements.Any());

        private static bool CanOpenTPSMeasurementReportIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.TPSMeasurements.IsCreated);

        private static Task<bool> CanOpenTPSInstrumentSetupReportAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.TPSInstrumentSetups.Any());

        private static bool CanOpenTPSInstrumentSetupReportIn(object o) => IsInstrumentSetupsCachePrepared(o);

        private static Task<bool> CanOpenCutFillMapReportAsync(object o, CancellationToken c) => PrepareCutFillMapsCache(o, c);

        private static bool CanOpenCutFillMapReportAsyncIn(object o) => IsCutFillMapsCachePrepared(o);

        private static Task<bool> CanOpenTimeSeriesPointResultReportAsync(object o, CancellationToken c) => PrepareTimeSeriesPointResultsCache(o, c);

        private static bool CanOpenTimeSeriesPointResultReportAsyncIn(object o) => IsTimeSeriesPointResultsCachePrepared(o);

        private static Task<bool> CanCopyCoordinateSystemToGlobalCatalogAsync(object o, CancellationToken c) => AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.TransformationSets.Any());

        private static bool CanCopyCoordinateSystemToGlobalCatalogIn(object o) => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.TransformationSets.IsCreated);
    }
}
