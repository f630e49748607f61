/*
 * Registers named commands that open wizard dialogs for surveying and imaging tasks, and supplies
 * the handlers behind them. Each command pairs an execute handler with a can-execute predicate.
 * Most handlers follow the same path: check a license feature, cast the untyped parameter to its
 * own parameter type, and use the parameter's document context or else the project context. They
 * then resolve domain objects through that context's Resolver and show a view model as a wizard
 * window. Both service lookups are lazy statics shared by every handler. The shift/rotate/scale
 * command also gets a background preparation step that fills the setups query cache, plus a check
 * for whether that step has already run. Commands exist only after Initialize has called
 * RegisterCommands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.ViewModels;
using Alrinor.Sprout.ComponentModel;
using WaitCursor = Alrinor.Sprout.Windows.WaitCursor;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard;
using Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows.Components.Wizards
{
    using Alrinor.Sprout.Model;
    /// <summary>
    /// Holds only static members, so it is never instantiated; all state is the two lazy service
    /// fields.
    /// </summary>
    public abstract class Assembly
    {
        /// <summary>
        /// Resolved from ServiceProvider.Current only on the first read of Value, so the provider
        /// has to be ready by the time a wizard is first opened, not when the class loads.
        /// </summary>
        private static readonly Lazy<ISproutWindowManager> SproutWindowManager = new Lazy<ISproutWindowManager>(() => ServiceProvider.Current.GetExport<ISproutWindowManager>().Value);
        /// <summary>
        /// Supplies the project document context that most handlers fall back to when the command
        /// parameter carries no DocumentContext.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// The only route to RegisterCommands in this class, so no wizard command is available
        /// until this has run.
        /// </summary>
        public static void Initialize()
        {
            RegisterCommands();
        }

        /// <summary>
        /// Shared can-execute for the traverse, sets-of-angles, setup, measure-foresight and
        /// update-setups commands. It checks only the TPS processing license and ignores the
        /// parameter, so those commands stay enabled whatever is selected. Checks on the parameter
        /// happen only in the execute handlers.
        /// </summary>
        private static bool CanExecuteTPSCommand(object o)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS);
        }

        /// <summary>
        /// Enabled only when all of these hold: the base license checks out, the parameter is
        /// ImageParameters, the context has a live perspective, at most one item is selected, and
        /// the resolved image reports CanGeoreference. For example, with two items selected it
        /// returns false even for an image that could be georeferenced.
        /// </summary>
        private static bool CanOpenGeoreferencingWizard(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
                return false;
            var imageParameters = obj as ImageParameters;
            if (imageParameters == null)
                return false;
            // A context from the parameter takes precedence; the project context is used only when
            // the parameter has none.
            var context = imageParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (context == null || context.Perspective == null || context.Perspective.IsDisposed)
                return false;
            if (context.SelectionManager.SelectedItems.Count > 1)
                return false;
            return imageParameters.Image.GetObject(context.Resolver).CanGeoreference();
        }

        /// <summary>
        /// Looks only at the first image group. That group must contain at least one station, and
        /// every non-null station setup must be an ICameraPose. Stations with a null setup are
        /// skipped by WhereNotNull. Example: three stations whose setups are null, pose, pose give
        /// true; replace one pose with a setup that is not an ICameraPose and the result is false.
        /// </summary>
        private static bool CanOpenGroundControlPointsWizard(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Photogrammetry))
                return false;
            var mvsProcessingParameters = obj as MvsProcessingParameters;
            if (mvsProcessingParameters == null)
                return false;
            // Takes the context only from the parameter here, with no project-context fallback.
            var documentContext = mvsProcessingParameters.DocumentContext;
            if (documentContext == null || documentContext.Perspective == null)
                return false;
            if (mvsProcessingParameters.ImageGroups == null)
                return false;
            var imageGroup = mvsProcessingParameters.ImageGroups.FirstOrDefault()?.GetObject(documentContext.Resolver);
            return imageGroup != null && imageGroup.ImageStations.Count > 0 && imageGroup.ImageStations.Select(is_ => is_.Setup).WhereNotNull().All(s => s is ICameraPose);
        }

        /// <summary>
        /// Enabled when some provider resolves to a level line application whose method is not
        /// LevelAndSpiritLevelZero. If every provider resolves to null or to that method, the
        /// command is disabled. OpenLevelLineProcessingWizard repeats the same lookup, so the
        /// application it opens is the one this check found.
        /// </summary>
        private static bool CanOpenLevelLineProcessingWizard(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level))
                return false;
            var levelLineApplicationParameters = obj as LevelLineApplicationParameters;
            if (levelLineApplicationParameters == null)
                return false;
            var documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return false;
            var levelLineApplication = levelLineApplicationParameters.ObjectProviders != null ? levelLineApplicationParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).FirstOrDefault(l => l != null && l.Method != LevelMethod.LevelAndSpiritLevelZero) : null;
            return levelLineApplication != null;
        }

        /// <summary>
        /// Gathers non-transient entities from the providers, adds the root entity of each IFC
        /// object reference that the resolver finds, then asks ShiftRotateScaleWizardContext
        /// whether a shift/rotate/scale can be computed over that set using the context's query
        /// cache.
        /// </summary>
        private static bool CanOpenShiftRotateScaleWizard(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
                return false;
            var shiftRotateScaleWizardParameters = obj as CogoShiftRotateScaleWizardParameters;
            if (shiftRotateScaleWizardParameters == null)
                return false;
            var documentContext = shiftRotateScaleWizardParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            var entitySet = shiftRotateScaleWizardParameters.Entities.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).Where(domainObject => domainObject != null && !domainObject.IsTransient()).ToEntitySet();
            foreach (var objectReference in shiftRotateScaleWizardParameters.IfcObjects.Select(i => i.GetObjectReference()))
                entitySet.AddIfNotNull(documentContext.Resolver.FindRoot<IEntity>(objectReference));
            return ShiftRotateScaleWizardContext.CanComputeShiftRotateScale(documentContext.QueryCache, entitySet);
        }

        /// <summary>
        /// Returns an unstarted Task, made with the constructor rather than Task.Run, so whoever
        /// receives it must start it. Because the token is given to the constructor, a cancellation
        /// requested before start keeps the body from running. The result says whether the setups
        /// cache exists afterwards. An ObjectDisposedException, for example from a context disposed
        /// during the work, yields false rather than a faulted task.
        /// </summary>
        private static Task<bool> PrepareCanOpenShiftRotateScaleWizard(object parameter, CancellationToken cancellationToken)
        {
            return new Task<bool>(() =>
            {
                try
                {
                    var baseCommandParameters = parameter as BaseCommandParameters;
                    if (baseCommandParameters == null)
                        return false;
                    var documentContext = baseCommandParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
                    // The result of Any() is discarded. The call is made for its side effect of
                    // enumerating, and so creating, the Setups cache, and it is skipped once
                    // cancellation has been requested.
                    if (!cancellationToken.IsCancellationRequested && documentContext != null)
                        documentContext.QueryCache.Setups.Any();
                    return documentContext != null && documentContext.QueryCache.Setups.IsCreated;
                }
                catch (ObjectDisposedException)
                {
                    return false;
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Performs the same IsCreated test as the preparation task but without enumerating
        /// anything. It is registered as the readiness check next to
        /// PrepareCanOpenShiftRotateScaleWizard.
        /// </summary>
        private static bool IsCanOpenShiftRotateScaleWizardPrepared(object parameter)
        {
            var baseCommandParameters = parameter as BaseCommandParameters;
            if (baseCommandParameters == null)
                return false;
            var documentContext = baseCommandParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            return documentContext != null && documentContext.QueryCache.Setups.IsCreated;
        }

        /// <summary>
        /// Needs only the base license and a GenericCommandParameters whose own DocumentContext is
        /// not null; there is no project-context fallback.
        /// </summary>
        private static bool CanOpenTransformationWizard(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
                return false;
            var parameters = obj as GenericCommandParameters;
            return (parameters != null ? parameters.DocumentContext : null) != null;
        }

        /// <summary>
        /// Checks the license again when run, then resolves the image and checks CanGeoreference
        /// again before showing the wizard. The wait cursor is shown only after the license check
        /// passes.
        /// </summary>
        private static void OpenGeoreferencingWizard(object obj)
        {
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
                return;
            WaitCursor.ShowWaitUntilIdle();
            var imageParameters = obj as ImageParameters;
            if (imageParameters == null)
                return;
            var context = imageParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            var image = imageParameters.Image.GetObject(context.Resolver);
            if (!image.CanGeoreference())
                return;
            SproutWindowManager.Value.ShowRadWindow(new GeoreferencingWizardViewModel(context, image), DialogStyle.Wizard);
        }

        /// <summary>
        /// The execute side takes the first image group and opens the wizard only if it is the
        /// concrete ImageGroup type, with a perspective that is present and not disposed.
        /// </summary>
        private static void OpenGroundControlPointsWizard(object obj)
        {
            var mvsProcessingParameters = obj as MvsProcessingParameters;
            if (mvsProcessingParameters == null)
                return;
            var documentContext = mvsProcessingParameters.DocumentContext;
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            var imageGroup = mvsProcessingParameters.ImageGroups == null ? null : mvsProcessingParameters.ImageGroups.FirstOrDefault()?.GetObject(documentContext.Resolver);
            var dataset = imageGroup as ImageGroup;
            if (dataset == null)
                return;
            SproutWindowManager.Value.ShowRadWindow(new GroundControlPointsWizardViewModel(documentContext, dataset), DialogStyle.Wizard);
        }

        /// <summary>
        /// Here the wait cursor comes before the license check, unlike the georeferencing and
        /// transformation handlers.
        /// </summary>
        private static void OpenLevelLineProcessingWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_Level))
                return;
            var levelLineApplicationParameters = obj as LevelLineApplicationParameters;
            if (levelLineApplicationParameters == null)
                return;
            var documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            var levelLineApplication = levelLineApplicationParameters.ObjectProviders != null ? levelLineApplicationParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).FirstOrDefault(l => l != null && l.Method != LevelMethod.LevelAndSpiritLevelZero) : null;
            if (levelLineApplication == null)
                return;
            SproutWindowManager.Value.ShowRadWindow(new LevelLineProcessingWizardViewModel(documentContext, levelLineApplication), DialogStyle.Wizard);
        }

        /// <summary>
        /// The wizard opens even when no setup resolves; null is then passed to
        /// SetsOfAnglesWizardViewModel.
        /// </summary>
        private static void OpenSetsOfAnglesWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
                return;
            var tpsInstrumentSetupParameters = obj as TPSInstrumentSetupParameters;
            if (tpsInstrumentSetupParameters == null)
                return;
            var documentContext = tpsInstrumentSetupParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            var tpsInstrumentSetup = tpsInstrumentSetupParameters.ObjectProviders != null ? tpsInstrumentSetupParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).FirstOrDefault() : null;
            SproutWindowManager.Value.ShowRadWindow(new SetsOfAnglesWizardViewModel(documentContext, tpsInstrumentSetup), DialogStyle.Wizard);
        }

        /// <summary>
        /// Unlike the sets-of-angles handler, this returns without opening anything when no TPS
        /// instrument setup resolves.
        /// </summary>
        private static void OpenSetupWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
                return;
            var tpsInstrumentSetupParameters = obj as TPSInstrumentSetupParameters;
            if (tpsInstrumentSetupParameters == null)
                return;
            var documentContext = tpsInstrumentSetupParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            var tpsInstrumentSetup = tpsInstrumentSetupParameters.ObjectProviders != null ? tpsInstrumentSetupParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).FirstOrDefault() : null;
            if (tpsInstrumentSetup == null)
                return;
            SproutWindowManager.Value.ShowRadWindow(new StationSetupWizardViewModel(documentContext, tpsInstrumentSetup), DialogStyle.Wizard);
        }

        /// <summary>
        /// Rebuilds the entity set and repeats the CanComputeShiftRotateScale check at execution
        /// time. This ensures the wizard never opens for a set that the check rejects at the moment
        /// of the call.
        /// </summary>
        private static void OpenShiftRotateScaleWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
                return;
            var shiftRotateScaleWizardParameters = obj as CogoShiftRotateScaleWizardParameters;
            if (shiftRotateScaleWizardParameters == null)
                return;
            var documentContext = shiftRotateScaleWizardParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null)
                return;
            var entitySet = shiftRotateScaleWizardParameters.Entities.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).Where(domainObject => domainObject != null && !domainObject.IsTransient()).ToEntitySet();
            foreach (var objectReference in shiftRotateScaleWizardParameters.IfcObjects.Select(i => i.GetObjectReference()))
                entitySet.AddIfNotNull(documentContext.Resolver.FindRoot<IEntity>(objectReference));
            if (!ShiftRotateScaleWizardContext.CanComputeShiftRotateScale(documentContext.QueryCache, entitySet))
                return;
            SproutWindowManager.Value.ShowRadWindow(new ShiftRotateScaleWizardViewModel(documentContext, entitySet), DialogStyle.Wizard);
        }

        /// <summary>
        /// Chooses between editing an existing measure-foresight application and creating a new
        /// one. Both null arguments to the view model mean "create new".
        /// </summary>
        private static void OpenTPSMeasureForesightWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
                return;
            var tpsMeasureForesightApplicationParameters = obj as TPSMeasureForesightApplicationParameters;
            if (tpsMeasureForesightApplicationParameters == null)
                return;
            var documentContext = tpsMeasureForesightApplicationParameters.DocumentContext;
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            var objectReference = tpsMeasureForesightApplicationParameters.ObjectReference;
            // createNew is true when the reference is missing, its root type is not assignable to
            // TPSInstrumentSetup, or its leaf type is not assignable to
            // TPSMeasureForesightApplication. The short-circuit order stops the type checks from
            // running on a null reference.
            var createNew = objectReference == null || !typeof(TPSInstrumentSetup).IsAssignableFrom(objectReference.RootType) || !typeof(TPSMeasureForesightApplication).IsAssignableFrom(objectReference.LeafType);
            TPSInstrumentSetup tpsInstrumentSetup = null;
            if (!createNew)
            {
                // When the setup is found but its MeasureForesightApplications is null, createNew
                // becomes true yet tpsInstrumentSetup stays set. The wizard then receives that
                // setup together with a null application.
                tpsInstrumentSetup = documentContext.QueryCache.TPSInstrumentSetups.Find(objectReference.RootId);
                if (tpsInstrumentSetup == null || tpsInstrumentSetup.MeasureForesightApplications == null)
                    createNew = true;
            }
            TPSMeasureForesightApplication measureForesightApplication = null;
            if (!createNew)
                measureForesightApplication = objectReference.GetLeaf<TPSMeasureForesightApplication>(tpsInstrumentSetup);
            SproutWindowManager.Value.ShowRadWindow(new MeasureForesightWizardViewModel(documentContext, tpsInstrumentSetup, measureForesightApplication), DialogStyle.Wizard);
        }

        /// <summary>
        /// Opens with the context alone; the second constructor argument is always null here.
        /// </summary>
        private static void OpenTransformationWizard(object obj)
        {
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
                return;
            WaitCursor.ShowWaitUntilIdle();
            var parameters = obj as GenericCommandParameters;
            var context = parameters != null ? parameters.DocumentContext : null;
            if (context != null)
                SproutWindowManager.Value.ShowRadWindow(new TransformationWizardViewModel(context, null), DialogStyle.Wizard);
        }

        /// <summary>
        /// Opens even when no traverse application resolves; the view model then receives null.
        /// </summary>
        private static void OpenTraverseWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
                return;
            var tpsTraverseApplicationParameters = obj as TPSTraverseApplicationParameters;
            if (tpsTraverseApplicationParameters == null)
                return;
            var documentContext = tpsTraverseApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            var tpsTraverseApplication = tpsTraverseApplicationParameters.ObjectProviders != null ? tpsTraverseApplicationParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).FirstOrDefault() : null;
            SproutWindowManager.Value.ShowRadWindow(new TraverseWizardViewModel(documentContext, tpsTraverseApplication), DialogStyle.Wizard);
        }

        /// <summary>
        /// Can open on a list supplied by the providers, on the current selection, or on nothing,
        /// and passes null or an empty list through as-is.
        /// </summary>
        private static void OpenUpdateSetupsWizard(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS))
                return;
            var tpsInstrumentSetupParameters = obj as TPSInstrumentSetupParameters;
            // The context is computed before the null check on the parameter, but the method
            // returns right after when the parameter is missing.
            var documentContext = (tpsInstrumentSetupParameters != null ? tpsInstrumentSetupParameters.DocumentContext : null) ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (tpsInstrumentSetupParameters == null)
                return;
            if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
                return;
            // WhereNotNull filters the providers themselves, not what they resolve to, so the
            // results of GetObject are not filtered.
            var tpsInstrumentSetupList = tpsInstrumentSetupParameters.ObjectProviders != null ? tpsInstrumentSetupParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).ToList() : null;
            // Falls back to the selection only when the providers gave no setups and a
            // TPSInstrumentSetup is selected. Example: ObjectProviders is null and two setups are
            // selected, so the list becomes those two setups.
            if ((tpsInstrumentSetupList == null || tpsInstrumentSetupList.Count == 0) && documentContext.SelectionManager.IsTypeSelected<TPSInstrumentSetup>())
            {
                tpsInstrumentSetupList = new List<TPSInstrumentSetup>();
                tpsInstrumentSetupList.AddRange(documentContext.SelectionManager.SelectedEntities.OfType<TPSInstrumentSetup>());
            }
            SproutWindowManager.Value.ShowRadWindow(new UpdateSetupsWizardViewModel(documentContext, tpsInstrumentSetupList), DialogStyle.Wizard);
        }

        /// <summary>
        /// Registers every command by name. Georeferencing, shift/rotate/scale and ground control
        /// points are also hooked to SelectionCommandEnforcer so their enabled state is refreshed
        /// when the selection changes. Georeferencing and transformation go through
        /// DelegateCommand; the others go through ProjectCommandEnforcer.
        /// </summary>
        private static void RegisterCommands()
        {
            ProjectCommandEnforcer.CreateAndRegister("OpenTraverseWizard", OpenTraverseWizard, CanExecuteTPSCommand);
            ProjectCommandEnforcer.CreateAndRegister("OpenSetsOfAnglesWizard", OpenSetsOfAnglesWizard, CanExecuteTPSCommand);
            ProjectCommandEnforcer.CreateAndRegister("OpenSetupWizard", OpenSetupWizard, CanExecuteTPSCommand);
            ProjectCommandEnforcer.CreateAndRegister("OpenLevelLineProcessingWizard", OpenLevelLineProcessingWizard, CanOpenLevelLineProcessingWizard);
            ProjectCommandEnforcer.CreateAndRegister("OpenTPSMeasureForesightWizard", OpenTPSMeasureForesightWizard, CanExecuteTPSCommand);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(DelegateCommand.CreateAndRegister("OpenGeoreferencingWizard", OpenGeoreferencingWizard, CanOpenGeoreferencingWizard));
            // The only registration that also passes the asynchronous preparation callback and its
            // readiness check.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister("OpenShiftRotateScaleWizard", OpenShiftRotateScaleWizard, CanOpenShiftRotateScaleWizard, PrepareCanOpenShiftRotateScaleWizard, IsCanOpenShiftRotateScaleWizardPrepared));
            DelegateCommand.CreateAndRegister("OpenTransformationWizard", OpenTransformationWizard, CanOpenTransformationWizard);
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister("OpenGroundControlPointsWizard", OpenGroundControlPointsWizard, CanOpenGroundControlPointsWizard));
            ProjectCommandEnforcer.CreateAndRegister("OpenUpdateSetupsWizard", OpenUpdateSetupsWizard, CanExecuteTPSCommand);
        }
    }
}
