/*
 * Backs a ribbon group that offers a dropdown of Cogo point-computation menu items and measurement
 * parameters tied to the current document context. When the base class reports a context change,
 * the handler moves the selection subscription from the old context to the new one, rebuilds the
 * measure parameters and menu items, and raises a full property refresh. Selection changes are
 * flattened into a list of entities or object references. A command that does nothing is
 * registered for project changes only so that its CanExecuteChanged event can re-evaluate whether
 * the dropdown is enabled.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    public sealed class RibbonTabHomeGroupCogoViewModel : RibbonGroupWithDocumentContextViewModel
    {
        private readonly IDocumentContextManager documentContextManager;
        private CogoMeasureParameters measureParameters;
        private DelegateCommand refreshHelperCommand;

        private readonly BindableCollection<NodeViewModel<ContextMenuItemViewModel>> intersectionMenuItems = new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>();
        private IList<object> selectedItems;

        public RibbonTabHomeGroupCogoViewModel()
        {
            Text = Resources.RibbonTab_Home_Group_Cogo;
            ImageKey = "pack://application:,,,/Alrinor.Sprout.Windows.Components.Cogo;component/Themes/PoinToPoint/Images/cogo.svg";

            // Construction fails fast with no active session, before any binding or service lookup
            // takes place.
            if (SessionManager.Instance.ActiveSession == null) throw new ActiveSessionRequiredException();

            Bind();

            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

            // Executing does nothing and can-execute is always true; the command exists only to
            // give ProjectCommandEnforcer something to raise CanExecuteChanged on.
            refreshHelperCommand = new DelegateCommand(_ => { }, _ => true);

            ProjectCommandEnforcer.RefreshOnProjectChange(refreshHelperCommand);

            // Each raise re-notifies the enabled flag, so the view rechecks project readiness
            // after a project change.
            refreshHelperCommand.CanExecuteChanged += (s, a) =>
            {
                NotifyOfPropertyChange(nameof(IsIntersectionDropdownEnabled));
            };
        }

        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> IntersectionMenuItems
        {
            get
            {
                return intersectionMenuItems;
            }
        }

        public bool IsIntersectionDropdownEnabled
        {
            get
            {
                // Project readiness is checked first, so a present document context still yields
                // false while the project is not ready.
                if (!ProjectCommandEnforcer.IsProjectReady())
                {
                    return false;
                }

                return DocumentContext != null;
            }
        }

        public CogoMeasureParameters MeasureParameters
        {
            get
            {
                return measureParameters;
            }
            private set
            {
                // Skipping equal values avoids raising a change notification when the same
                // parameters are assigned again, including null to null.
                if (Equals(value, measureParameters))
                {
                    return;
                }

                measureParameters = value;
                NotifyOfPropertyChange(nameof(MeasureParameters));
            }
        }

        public IList<object> SelectedItems
        {
            get { return selectedItems; }
            private set { selectedItems = value; }
        }

        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            base.OnDocumentContextChanged(newContext, oldContext);

            // Detaching from the old selection manager keeps a replaced context from still calling
            // OnSelectionChanged on this instance.
            if (oldContext != null)
            {
                oldContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
            }

            if (newContext != null)
            {
                newContext.SelectionManager.SelectionChanged += OnSelectionChanged;

                MeasureParameters = new CogoMeasureParameters(newContext);

                // UpdateIntersectionMenuItems only appends, so without this clear every context
                // switch would add another twelve items to the list.
                IntersectionMenuItems.Clear();
                UpdateIntersectionMenuItems();
            }
            else
            {
                // With no context there is nothing to measure or compute against, so parameters
                // and menu items are emptied.
                MeasureParameters = null;

                IntersectionMenuItems.Clear();
            }

            // Refresh raises change notification for every property, which re-evaluates
            // IsIntersectionDropdownEnabled against the new context.
            Refresh();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // A fresh list is assigned before the null check, so with no context the selection
            // reads as empty rather than keeping the previous items.
            SelectedItems = new List<object>();

            if (DocumentContext == null)
            {
                return;
            }

            using (IEnumerator<SelectedItem> iterator = DocumentContext.SelectionManager.SelectedItems.GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    SelectedItem selectedItem = iterator.Current;

                    // An entity takes precedence over an object reference; a selected item
                    // carrying neither is left out, so the list can be shorter than the selection.
                    if (selectedItem.Entity != null)
                    {
                        SelectedItems.Add(selectedItem.Entity);
                    }
                    else if (selectedItem.ObjectReference != null)
                    {
                        SelectedItems.Add(selectedItem.ObjectReference);
                    }
                }
            }

            this.NotifyOfPropertyChange("SelectedObjects");
        }

        /// <summary>
        /// Builds one menu item per ComputePointsMethodKind, in the listed order, all bound to the
        /// current DocumentContext, which is non-null when called from OnDocumentContextChanged.
        /// </summary>
        private void UpdateIntersectionMenuItems()
        {
            // The appender wraps IntersectionMenuItems and is disposed when the using block ends.
            using (var appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(IntersectionMenuItems))
            {
                appender.AddRange(
                    new List<NodeViewModel<ContextMenuItemViewModel>>
                    {
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.BySequence),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.Known),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.KnownReversed),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.ByAzimuth),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.ByLine),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.ByLineReverse),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.AbsoluteBearing),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.IntersectBearings),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.IntersectBearingsDistance),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.IntersectDistances),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.IntersectLineAndCircle),
                        EntityContextMenuFactory.NewCogoComputePointMenuItem(
                            DocumentContext,
                            ComputePointsMethodKind.IntersectTwoCircles)
                    });
            }
        }
    }
}
