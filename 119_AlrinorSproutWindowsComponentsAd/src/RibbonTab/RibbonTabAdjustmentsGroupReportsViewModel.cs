/*
 * Keeps a ribbon group's report menu in step with the active project's selection. Activating a
 * project hooks the selection event of the project document context. Deactivating unhooks it and
 * empties the menu. Selection changes rebuild the menu, and so do model changes that reload or
 * touch adjustment results. Each rebuild is queued on the UI thread at idle priority and first
 * checks that the context is still usable. It then fills the menu from the single selected
 * adjustment result and raises change notices for CanCreateReport and ReportMenuItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Caliburn.Micro;
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Workspace;

#nullable enable

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    public sealed class RibbonTabAdjustmentsGroupReportsViewModel : RibbonGroupViewModel,
        IHandle<ProjectPostActivatedEventArgs>,
        IHandle<ProjectDeactivatedEventArgs>,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved from the service provider on first use, then shared by every instance of this
        /// view model.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
            new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        private readonly Lazy<BindableCollection<NodeViewModel>> reportMenuItems;

        /// <summary>
        /// Set only while a project is active; keeping it lets deactivation remove the selection
        /// handler that activation added.
        /// </summary>
        private IDocumentContext? documentContext;

        public RibbonTabAdjustmentsGroupReportsViewModel(IEventAggregator eventAggregator)
        {
            reportMenuItems = new Lazy<BindableCollection<NodeViewModel>>(() => new BindableCollection<NodeViewModel>());

            if (eventAggregator == null)
            {
                throw new ArgumentNullException(nameof(eventAggregator));
            }

            Text = Properties.Resources.RibbonTab_Adjustments_Group_Reports;
            ImageKey = "KX.Geo.Reports.Common.Icon_2430.png";

            Bind();
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// False when no project is ready, when the perspective is disposed, or when the last
        /// rebuild left the menu empty.
        /// </summary>
        public bool CanCreateReport
            => IsDocumentContextReady
            && reportMenuItems.Value.Count > 0;

        public BindableCollection<NodeViewModel> ReportMenuItems
            => reportMenuItems.Value;

        private bool IsDocumentContextReady
            => ProjectCommandEnforcer.IsProjectReady()
            && documentContext?.Perspective is { IsDisposed: false };

        public void Handle(ProjectDeactivatedEventArgs message)
        {
            // Unsubscribing before dropping the reference stops a closed project's selection
            // events from rebuilding the menu.
            if (documentContext != null)
            {
                documentContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
                documentContext = null;
            }

            ReportMenuItems.Clear();
            Refresh();
        }

        public void Handle(ModelChangedEventArgs message)
        {
            // Rebuilds only for a full reload or a change that includes AdjustmentResult entities;
            // any other model change leaves the menu as it is.
            if (ProjectPerspective.HasActiveProject
                && (message.Reload
                || message.AnyChangesOfType<AdjustmentResult>()))
            {
                UpdateReportsMenuItems();
            }
        }

        public void Handle(ProjectPostActivatedEventArgs message)
        {
            // If no context is found, documentContext stays null, so IsDocumentContextReady is
            // false and every later rebuild returns early with the menu empty.
            if (DocumentContextManager.Value.TryGetProjectDocumentContext(out var context))
            {
                documentContext = context;
                documentContext.SelectionManager.SelectionChanged += OnSelectionChanged;
            }

            Refresh();
        }

        /// <summary>
        /// A leaf node becomes one menu entry; a node with children is replaced by its non-null
        /// descendants, so the ribbon shows a flat list instead of a nested item.
        /// </summary>
        private static void AddInstanceOrDescendants(
            BindableCollectionAppender<NodeViewModel> bindableCollectionAppender,
            object? nodeViewModel
        )
        {
            if (nodeViewModel == null)
            {
                return;
            }

            if (!((NodeViewModel)nodeViewModel).HasItems)
            {
                bindableCollectionAppender.Add((NodeViewModel)nodeViewModel);
                return;
            }

            bindableCollectionAppender.AddRange(((NodeViewModel)nodeViewModel).Descendants().WhereNotNull());
        }

        private void OnSelectionChanged(
            object? sender,
            SelectionChangedEventArgs args
        ) => UpdateReportsMenuItems();

        private void UpdateReportsMenuItems()
        {
            // The readiness check runs inside the queued action because the project may be closed
            // or its perspective disposed before the idle dispatcher gets to it.
            Execute.BeginOnUIThread(
                () =>
                {
                    if (!IsDocumentContextReady)
                    {
                        return;
                    }

                    using (var audience = new BindableCollectionAppender<NodeViewModel>(reportMenuItems.Value))
                    {
                        audience.Clear();

                        var selectedEntities = documentContext!.SelectionManager.SelectedEntities.OfType<IAdjustmentResult>().WhereNotNull().ToList();

                        // With zero or several selected adjustment results the menu stays cleared,
                        // so two selected results give Count 0 and CanCreateReport false.
                        if (selectedEntities.Count == 1)
                        {
                            var selectedEntity = selectedEntities.FirstOrDefault();
                            // Tested in order network, loops, pre-analysis; the first match picks
                            // the factory, and a result matching none leaves the menu empty.
                            if (selectedEntity.IsNetworkAdjustment())
                            {
                                AddInstanceOrDescendants(audience, EntityContextMenuFactory.NewNetworkAdjustmentReportMenuItem(documentContext, selectedEntity!));
                            }
                            else if (selectedEntity.IsLoopsResult())
                            {
                                AddInstanceOrDescendants(audience, EntityContextMenuFactory.NewLoopsAdjustmentReportMenuItem(documentContext, selectedEntity!));
                            }
                            else if (selectedEntity.IsPreAnalysisResult())
                            {
                                AddInstanceOrDescendants(audience, EntityContextMenuFactory.NewPreAnalysisAdjustmentReportMenuItem(documentContext, selectedEntity!));
                            }
                        }
                    }

                    // Raised after the appender block ends so bindings re-read the refilled
                    // collection; an early return above skips both notices.
                    this.NotifyOfPropertyChange(nameof(CanCreateReport));
                    this.NotifyOfPropertyChange(nameof(ReportMenuItems));
                }, DispatcherPriority.ApplicationIdle
            );
        }
    }
}
