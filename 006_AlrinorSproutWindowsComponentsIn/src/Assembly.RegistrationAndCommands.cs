using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools;
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;
using System;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Media;
using System.Windows.Threading;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        #region Methods

        private static void RegisterCommands()
        {
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.Information, ShowInfrastructureManagerToolWindow, CanExecuteInfrastructureCommand);
            // The Information and Manager names share one handler. Only Manager refreshes its
            // can-execute state when the selection changes.
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.Manager, ShowInfrastructureManagerToolWindow, CanExecuteInfrastructureCommand).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.CreateRoadElementSurface, CreateRoadElementSurface, CanExecuteCreateRoadElementSurfaceCommand).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.RoadInfrastructure, EditInfrastructure, CanExecuteInfrastructureCommand);
            // The commands that take the extra CanExecuteAsync and CanRate arguments change
            // geometry across many objects.
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.ReverseAlignmentDirection, ReverseAlignmentDirection, CanExecuteReverseAlignmentDirectionCommand, CanExecuteAsync, CanRate).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.SetAsCenterline, SetAsCenterline, CanExecuteSetAsCenterlineCommand, CanExecuteAsync, CanRate).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.ExcludeFromMaterialLayer, ExcludeFromMaterialLayer, CanExecuteExcludeFromMaterialLayerCommand).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.AddToMaterialLayer, AddToMaterialLayer, CanExecuteAddToMaterialLayerCommand).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.AddPointsOfInterestFromAlignmentToLibrary, AddPointsOfInterestFromAlignmentToLibrary, CanAddPointsOfInterestFromAlignmentToLibraryCommand).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.LinkCrossSectionPointsConnections, LinkCrossSectionPointsConnections, CanExecuteLinkCrossSectionPointsConnections, CanExecuteAsync, CanRate).RefreshOnSelectionChanged();
            ProjectCommandEnforcer.CreateAndRegister(InfrastructureJsonCommandNames.UnlinkCrossSectionPointsConnections, UnlinkCrossSectionPointsConnections, CanExecuteUnlinkCrossSectionPointsConnections, CanExecuteAsync, CanRate).RefreshOnSelectionChanged();
        }

        private static void RegisterGovernor()
        {
            // Exports the single governor instance, so consumers and this class share the same
            // OldEntity state.
            ServiceProvider.Current.RegisterExport<IInfrastructureToolGovernor>(InfrastructureToolGovernor.Instance);
        }

        private static void ReverseAlignmentDirection(object obj)
        {
            var infrastructureParameters = obj as InfrastructureParameters;
            if (infrastructureParameters is null)
            {
                return;
            }
            var documentContext = infrastructureParameters.DocumentContext;

            // Every provider is resolved against the document's resolver. The reverse becomes a
            // single operation, so one undo restores all selected alignments. An empty selection
            // records nothing.
            var alignments = infrastructureParameters.Alignments.Select(alignmentProvider => alignmentProvider.GetObject(documentContext.Resolver)).ToList();
            if (alignments.Count > 0)
            {
                documentContext.Catalog.History.Do(new ReverseAlignmentDirectionOperation(alignments));
            }
        }

        private static void SetAsCenterline(object obj)
        {
            var setCenterlineParams = obj as SetCenterlineParameters;
            if (null == setCenterlineParams)
            {
                return;
            }

            IDocumentContext documentContext = setCenterlineParams.DocumentContext;

            IAlignment initAlignment = setCenterlineParams.Alignment.GetObject(documentContext.Resolver);

            IRoad initRoad = setCenterlineParams.Road.GetObject(documentContext.Resolver);

            // Both objects must resolve to entities because the modify operation works on their
            // Entity() forms. A failed resolve stops the command without a change.
            if (!(initAlignment is Entity) || !(initRoad is Entity))
            {
                return;
            }

            // The element-specific path runs only when the road has more than one element and a
            // target element was given. With a single element, or no element given, the centerline
            // is set for the whole road.
            if (initRoad.RoadElements.Count > 1 && setCenterlineParams.RoadElement != null)
            {
                IRoadElement initRoadElement = setCenterlineParams.RoadElement.GetObject(documentContext.Resolver);

                // Changes go to a clone, and the modify operation pairs the original entity with
                // the clone. This lets the undo history restore the original. Nothing is recorded
                // when SetCenterline returns false.
                IRoad clonedRoad1 = initRoad.Clone();
                // A read-only alignment is cloned so the road can take it without touching the
                // source.
#if OTHER_DOMAIN_VERSION
                if (clonedRoad1.SetCenterline(initRoadElement, initAlignment.CloneIfReadOnly(), documentContext.GetPerspectiveIfGeometric()))
                {
                    documentContext.Catalog.History.Do(Operation.Factory.NewModifyOperation(initRoad.Entity(), clonedRoad1.Entity()));
                }
#endif
                return;
            }

            IRoad clonedRoad = initRoad.Clone();
#if OTHER_DOMAIN_VERSION
            if (clonedRoad.SetCenterline(initAlignment.CloneIfReadOnly(), documentContext.GetPerspectiveIfGeometric()))
            {
                documentContext.Catalog.History.Do(Operation.Factory.NewModifyOperation(initRoad.Entity(), clonedRoad.Entity()));
            }
#endif
        }

        private static void ShowInfrastructureManagerToolWindow(object obj)
        {
            // The can-execute check is repeated here because this can be invoked directly, not
            // only through the registered command.
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            // Commits pending edits before the manager window is rebuilt, so edits still in
            // progress get in before the window is replaced.
            CommitPendingEdits();

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            var infrastructureParams = obj as InfrastructureParameters;
            if (infrastructureParams == null)
            {
                return;
            }

            // The manager is opened only for a project document context. The fallback in
            // TryGetDocumentContext also yields the project context when the parameters carry
            // none.
            if (!(documentContext is ProjectDocumentContext))
            {
                return;
            }

            if (Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.IsVisible(InfrastructureWindowNames.ManagerWindowId) == true)
            {
                // An open manager with a non-null OldEntity holds unsaved edits. Closing it
                // without confirmation would drop them, so declining leaves the current window as
                // it is.
                if (InfrastructureToolGovernor.Instance.OldEntity != null && !ConfirmDiscardChanges())
                {
                    return;
                }

                Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.SetPaneVisibility(InfrastructureWindowNames.ManagerWindowId, false, true);
                // Waits until the dispatcher has drained everything down to idle priority, so the
                // close of the old window finishes before a new one opens under the same id.
                System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => { }));
            }

            Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.ShowToolWindow(new InfrastructureManagerViewModel(documentContext, infrastructureParams), InfrastructureWindowNames.ManagerWindowCaption, InfrastructureWindowNames.ManagerWindowId, false, true, true);
            Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.SetActivePane(InfrastructureWindowNames.ManagerWindowCaption, InfrastructureWindowNames.ManagerWindowId);
        }

        /// <summary>
        /// Uses the context carried by the parameters when present, otherwise the current project
        /// context. Returns false only when neither exists.
        /// </summary>
        private static bool TryGetDocumentContext(object obj, out IDocumentContext documentContext)
        {
            var baseCommandParameters = obj as BaseCommandParameters;

            documentContext = baseCommandParameters?.DocumentContext;
            if (documentContext is null)
            {
                documentContext = DocumentContextManager.Value.GetProjectDocumentContext();
            }

            return documentContext != null;
        }
        #endregion
    }
}
