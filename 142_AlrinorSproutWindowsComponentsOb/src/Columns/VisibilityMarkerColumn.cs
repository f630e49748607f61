/*
 * Shows a per-row marker in an object inspector grid that reflects whether the row's entities are
 * visible, hidden or mixed in the project's shape manager, and toggles them when clicked. Each
 * cell gets an EnumVisualizationControl that stores its entities in the ConnectedEntities attached
 * property. Loaded controls are tracked in a shared set, and while at least one is loaded the
 * column listens for ShapesLoaded. A scene refresh or a shapes load starts SetBoxValues on a
 * background task. It cancels any unfinished earlier update, reads the current values on the UI
 * thread, recomputes visibility off it, and pushes back only the changed values. Clicks do not
 * change the shown state directly: they publish VisibleEntitiesChangedEventArgs, and the marker
 * catches up on the next refresh.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Columns
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.GraphicalView;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using Alrinor.Sprout.Windows.ViewModels;

    using NLog;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    using static Alrinor.Sprout.Utility.Diagnostics;

    public sealed class VisibilityMarkerColumn : GridViewColumn, IHandle<SceneRefreshedEventArgs>
    {
        /// <summary>
        /// Attached property holding the entities whose combined visibility a marker shows and
        /// toggles. Click handling, load-time refresh and SetBoxValues all read it back.
        /// </summary>
        public static readonly DependencyProperty ConnectedEntitiesProperty = DependencyProperty.RegisterAttached("ConnectedEntities", typeof(IList<IEntity>), typeof(EnumVisualizationControl), new PropertyMetadata(null));

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Visualization templates loaded once by the static constructor and shared by every marker
        /// control this column creates.
        /// </summary>
        private static readonly IList Visualizations;

        /// <summary>
        /// Controls currently loaded in the visual tree. The set is locked on itself because
        /// Loaded/Unloaded run on the UI thread while SetBoxValues copies it from a background
        /// task.
        /// </summary>
        private readonly HashSet<EnumVisualizationControl> loadedControls;

        /// <summary>
        /// Serializes SetBoxValues so that cancelling the old update and replacing updateTask and
        /// its token source happen as one step.
        /// </summary>
        private readonly object updateTaskLock;

        private Binding markerVisibilityBinding;

        private CancellationTokenSource updateCancellationTokenSource;

        private Task updateTask;

        static VisibilityMarkerColumn()
        {
            // The pack URI points into the component assembly, and the dictionary must contain a
            // "Visualizations" entry that casts to IList. Otherwise type initialization fails.
            var resources = new SharedResourceDictionary { Source = new Uri("/Alrinor.Sprout.Windows.Components.ObjectInspector;component/ObjectInspector/Columns/VisibilityMarkerColumnResources.xaml", UriKind.Relative) };
            Visualizations = (IList)resources["Visualizations"];
        }

        public VisibilityMarkerColumn()
        {
            this.loadedControls = new HashSet<EnumVisualizationControl>();
            this.updateTaskLock = new object();

            this.IsFilterable = false;
            this.ShowFilterButton = false;
            this.ShowDistinctFilters = false;
            this.ShowFieldFilters = false;
            this.UniqueName = "Vis";
            // Subscribing here makes the explicit IHandle implementation below receive scene
            // refresh events for this column instance.
            IEventAggregator service = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            service.Subscribe(this);
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Applied to the Visibility of each cell element created after it is set. Cells that
        /// already exist keep their old binding. Change notification fires only when the reference
        /// differs.
        /// </summary>
        public Binding MarkerVisibilityBinding
        {
            get
            {
                return this.markerVisibilityBinding;
            }

            set
            {
                if (this.markerVisibilityBinding != value)
                {
                    this.markerVisibilityBinding = value;
                    this.OnPropertyChanged("MarkerVisibilityBinding");
                }
            }
        }

        public static IList<IEntity> GetConnectedEntities(EnumVisualizationControl element)
        {
            return (IList<IEntity>)element.GetValue(ConnectedEntitiesProperty);
        }

        public static void SetConnectedEntities(EnumVisualizationControl element, IList<IEntity> value)
        {
            element.SetValue(ConnectedEntitiesProperty, value);
        }

        /// <summary>
        /// A node whose value view model is an IDomainItemViewModel takes the first branch, even if
        /// it is also a category node. Other data items get no cell content (null).
        /// </summary>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var nvm = dataItem as NodeViewModel;
            if (nvm == null)
            {
                return null;
            }

            FrameworkElement element;

            var catNode = nvm as NodeViewModel<SimpleCategoryViewModel>;
            if (nvm.ValueViewModel is IDomainItemViewModel vm)
            {
                element = this.CreateFromDomainItemViewModel(vm);
            }
            else if (catNode != null)
            {
                element = this.CreateFromCategoryNode(catNode);
            }
            else
            {
                element = null;
            }

            if (element != null && this.MarkerVisibilityBinding != null)
            {
                element.SetBinding(UIElement.VisibilityProperty, this.MarkerVisibilityBinding);
            }

            return element;
        }

        /// <summary>
        /// Runs the refresh on a thread-pool task so the publisher is not blocked. Duration is
        /// logged at debug level, and failures are logged by the continuation.
        /// </summary>
        void IHandle<SceneRefreshedEventArgs>.Handle(SceneRefreshedEventArgs message)
        {
            Task.Factory.StartNew(() =>
            {
                ExecuteAndLogTime(this.SetBoxValues, "WaitForUpdateTask", Logger, LogLevel.Debug);
            }).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Combines the surface's unconstrained mesh state with the state of all its contours,
        /// taken as one composite reference. Example: mesh Visible and contours Hidden merge to
        /// Visible, while mesh Hidden and contours Hidden merge to Hidden. A surface without
        /// contours uses the mesh state alone.
        /// </summary>
        private static EntityVisibilityState GetSurfaceVisibilityStatus(object surface)
        {
            var shapeManager = ProjectDisplayManager.ShapeManager;

            var surface2 = (Surface)surface;
            var references = new List<EntityVisibilityState>()
            {
                shapeManager.IsEntityVisible(ObjectReference.Create(surface2, (s) => s.UnconstrainedMesh))
            };

            if (surface2.HasContours() == false)
            {
                return MergeState(references);
            }

            // Each lambda captures its own index from the Select, so every reference points at a
            // distinct contour.
            var compositeContourNode = new CompositeObjectReference(surface2.Contours.Select((_, index) => index).Select((index) => ObjectReference.Create(surface2, (s) => s.Contours[index])));
            references.Add(shapeManager.IsEntityVisible(compositeContourNode));

            return MergeState(references);
        }

        /// <summary>
        /// Hidden only wins when nothing else is present. An empty input or only Hidden gives
        /// Hidden. Otherwise Hidden is dropped: a single remaining state is returned
        /// (Visible+Hidden gives Visible, Mixed+Hidden gives Mixed). Two or more remaining states
        /// give Visible unless Mixed is among them, so {Visible, Mixed} gives Mixed.
        /// </summary>
        private static EntityVisibilityState MergeState(IEnumerable<EntityVisibilityState> states)
        {
            var set = new HashSet<EntityVisibilityState>(states);

            if (set.Count == 0)
            {
                return EntityVisibilityState.Hidden;
            }

            if (set.Count == 1 && set.First() == EntityVisibilityState.Hidden)
            {
                return EntityVisibilityState.Hidden;
            }

            set.Remove(EntityVisibilityState.Hidden);
            if (set.Count == 1)
            {
                return set.First();
            }

            if (!set.Contains(EntityVisibilityState.Hidden) && !set.Contains(EntityVisibilityState.Mixed))
            {
                return EntityVisibilityState.Visible;
            }

            return EntityVisibilityState.Mixed;
        }

        /// <summary>
        /// Must be called under updateTaskLock. It signals the running task, then waits for it,
        /// swallowing only cancellation exceptions; any other fault in the aggregate is rethrown by
        /// Handle. Finally it disposes the old source and installs a fresh one for the next update.
        /// </summary>
        private void CancelUpdateTask()
        {
            if (this.updateTask != null && !this.updateTask.IsCompleted && this.updateCancellationTokenSource != null)
            {
                this.updateCancellationTokenSource.Cancel();

                try
                {
                    this.updateTask.Wait();
                }
                catch (AggregateException e)
                {
                    e.Handle((ce) => ce is OperationCanceledException);
                }
            }

            if (this.updateCancellationTokenSource != null)
            {
                this.updateCancellationTokenSource.Dispose();
            }

            this.updateCancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// The choice is made on the UI thread at the time of the click. Anything not fully Visible
        /// (Hidden or Mixed) is shown, and fully Visible is hidden, so a Mixed marker turns
        /// everything on. The published event always has one of its two lists empty.
        /// </summary>
        private void ChangeVisibility(IList<IEntity> entities)
        {
            Execute.DeferOnUIThread(() =>
            {
                var visible = this.GetVisibility(entities) != EntityVisibilityState.Visible;
                var hidden = new List<IObjectReference>();
                var shown = new List<IObjectReference>();

                if (visible)
                {
                    shown.AddRange(entities.Select<IEntity, IObjectReference>(ObjectReference.Create));
                }
                else
                {
                    hidden.AddRange(entities.Select<IEntity, IObjectReference>(ObjectReference.Create));
                }

                ServiceProvider.Current.GetExport<IEventAggregator>().Value.Publish(new VisibleEntitiesChangedEventArgs(hidden, shown));
            });
        }

        private void CheckboxLoaded(object sender, RoutedEventArgs e)
        {
            var visualizationControl = (EnumVisualizationControl)sender;
            // Recomputed on load because visibility may have changed while the control was out of
            // the tree and not being refreshed.
            visualizationControl.Value = this.GetVisibility(GetConnectedEntities(visualizationControl));

            lock (this.loadedControls)
            {
                this.loadedControls.Add((EnumVisualizationControl)sender);
                // The ShapesLoaded handler is attached once, when the first control loads, and
                // detached when the last one unloads. The HashSet keeps a repeated Loaded for the
                // same control from breaking this count.
                if (this.loadedControls.Count == 1)
                {
                    ProjectDisplayManager.ShapeManager.ShapesLoaded += this.ShapeManagerShapesLoaded;
                }
            }
        }

        private void CheckBoxUnloaded(object sender, RoutedEventArgs e)
        {
            var loadedControls = this.loadedControls;
            lock (loadedControls)
            {
                // Removing a control that is not in the set has no effect, so the count stays
                // consistent.
                this.loadedControls.Remove((EnumVisualizationControl)sender);

                if (this.loadedControls.Count == 0)
                {
                    ProjectDisplayManager.ShapeManager.ShapesLoaded -= this.ShapeManagerShapesLoaded;
                }
            }
        }

        /// <summary>
        /// A category marker covers the entities of those children whose value view model is a
        /// domain item, with null entities dropped.
        /// </summary>
        private FrameworkElement CreateFromCategoryNode(NodeViewModel<SimpleCategoryViewModel> cat)
        {
            var result = new EnumVisualizationControl
            {
                IsEnabled = true,
                EnumType = typeof(EntityVisibilityState),
                Visualizations = Visualizations,
                SwitchMode = SwitchMode.All,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            var connectedEntities = cat.Children
                .Where((d) => d.ValueViewModel is IDomainItemViewModel)
                .Select((d) => ((IDomainObjectContainer)d.ValueViewModel).Entity)
                .Where((e) => e != null)
                .ToList();
            // When the child count changes, only the attached entity list is replaced, on the UI
            // thread. The displayed value updates on the next refresh or load.
            cat.Children.CountChanged += (s, args) => Execute.DeferOnUIThread(() =>
                                                                               {
                                                                                   var entities = cat.Children
                        .Where((d) => d.ValueViewModel is IDomainItemViewModel)
                        .Select((d) => (IEntity)((IDomainItemViewModel)d.ValueViewModel).Entity)
                        .Where((e) => e != null)
                        .ToList();

                                                                                   SetConnectedEntities(result, entities);
                                                                               });
            SetConnectedEntities(result, connectedEntities);

            result.Value = this.GetVisibility(connectedEntities);
            result.Loaded += this.CheckboxLoaded;
            result.Unloaded += this.CheckBoxUnloaded;
            result.Clicked += this.OnEyeClicked;
            return result;
        }

        private FrameworkElement CreateFromDomainItemViewModel(IDomainItemViewModel domainItemViewModel)
        {
            var result = new EnumVisualizationControl();
            result.IsEnabled = true;
            result.EnumType = typeof(EntityVisibilityState);
            result.Visualizations = Visualizations;
            result.SwitchMode = SwitchMode.All;
            result.HorizontalAlignment = HorizontalAlignment.Center;

            // Without an entity the control gets no entities and no handlers. It keeps its default
            // value, is never tracked or refreshed, and ignores clicks.
            if (domainItemViewModel.Entity == null)
            {
                return result;
            }

            var entities = this.GetRelatedEntities(domainItemViewModel.Entity).ToList();
            SetConnectedEntities(result, entities);
            result.Value = this.GetVisibility(entities);

            result.Loaded += this.CheckboxLoaded;
            result.Unloaded += this.CheckBoxUnloaded;

            result.Clicked += this.OnEyeClicked;
            return result;
        }

        /// <summary>
        /// Expands container entities into what the marker controls. A scan group yields its scans,
        /// and a road yields the features of all its road elements flattened (two elements with
        /// three features each give six entities). Any other entity stands for itself.
        /// </summary>
        private IEnumerable<IEntity> GetRelatedEntities(IEntity entity)
        {
            var scans = entity as ScanGroup;
            if (scans != null)
            {
                return scans.Scans.OfType<IEntity>();
            }

            var road = entity as Road;
            if (road != null)
            {
                var list = new List<IEntity>();
                foreach (IRoadElement roadElement in road.RoadElements)
                {
                    list.AddRange(roadElement.Features().OfType<IEntity>());
                }

                return list;
            }

            return new[] { entity };
        }

        /// <summary>
        /// With no shape manager or an empty context, Mixed is returned. A single Surface uses the
        /// mesh-plus-contours rule. Several entities are checked one by one, without surface
        /// expansion, and merged, so an empty list gives Hidden.
        /// </summary>
        private EntityVisibilityState GetVisibility(IEnumerable<IEntity> entities)
        {
            var entityList = entities.ToList();

            var shapeManager = ProjectDisplayManager.ShapeManager;
            if (shapeManager?.Context == null || shapeManager.Context.IsEmpty)
            {
                return EntityVisibilityState.Mixed;
            }

            if (entityList.Count == 1)
            {
                var surface = entityList[0] as Surface;
                if (surface != null)
                {
                    return GetSurfaceVisibilityStatus(surface);
                }

                return shapeManager.IsEntityVisible(entityList[0]);
            }

            return MergeState(entityList.Select(shapeManager.IsEntityVisible));
        }

        private void OnEyeClicked(object sender, EventArgs e)
        {
            var control = (EnumVisualizationControl)sender;
            var viewmodel = control.DataContext as NodeViewModel;

            // A control outside a grid ignores the click.
            var grid = control.ParentOfType<GridViewDataControl>();
            if (grid == null)
            {
                return;
            }

            var selected = grid.SelectedItems.OfType<NodeViewModel>().ToList();

            if (viewmodel == null)
            {
                this.ChangeVisibility(GetConnectedEntities(control));
                return;
            }

            // Without a multi-selection that includes the clicked row, only this marker's own
            // entities are toggled.
            if (selected.Contains(viewmodel) == false || selected.Count <= 1)
            {
                this.ChangeVisibility(GetConnectedEntities(control));
                return;
            }

            List<IEntity> entities;
            // The clicked row's state is the reference. Other selected rows join the toggle only
            // if their own state matches it. Example: clicked Hidden, a second row Hidden and a
            // third Visible means the first two rows' entities are shown, and the third is left
            // alone.
            var visibility = this.GetVisibility(GetConnectedEntities(control));

            var newData = new EntitySet<IEntity>();
            newData.AddRange(GetConnectedEntities(control));

            foreach (var item in selected)
            {
                if (item == viewmodel)
                {
                    continue;
                }

                var viewModel = (IBaseViewModel)item.ValueViewModel;
                if (viewModel is IDomainItemViewModel viewModel2)
                {
                    entities = this.GetRelatedEntities(viewModel2.Entity).ToList();
                }
                else if (viewModel is SimpleCategoryViewModel)
                {
                    // For a selected category row, the entities are taken from its domain-item
                    // children, the same way as a category cell's marker.
                    var bVMs = item.Children.Where((b) => b.ValueViewModel is IDomainItemViewModel).Select((b) => (IEntity)((IDomainItemViewModel)b.ValueViewModel).Entity);
                    entities = bVMs.Where((evm) => evm != null).ToList();
                }
                else
                {
                    entities = null;
                }

                if (entities == null)
                {
                    continue;
                }

                if (this.GetVisibility(entities) != visibility)
                {
                    continue;
                }

                newData.AddRange(entities);
            }

            this.ChangeVisibility(newData.ToList());
        }

        /// <summary>
        /// Copies the loaded set first so the loop is not affected by controls loading or unloading
        /// during the update.
        /// </summary>
        private void SetBoxValues()
        {
            EnumVisualizationControl[] entityVisualizationControls;
            lock (this.loadedControls)
            {
                entityVisualizationControls = Enumerable.ToArray(this.loadedControls);
            }

            lock (this.updateTaskLock)
            {
                this.CancelUpdateTask();

                var cancellationToken = this.updateCancellationTokenSource.Token;
                object[] boxValues = null;
                IList<IEntity>[] connectedEntities = null;
                // Control values and attached properties are read on the UI thread, because
                // dependency objects can only be accessed there. The visibility work then runs in
                // the continuation, off the UI thread.
                this.updateTask = Execute.OnUIThreadAsync(() =>
                {
                    boxValues = entityVisualizationControls.Select((b) => (object)b.Value).ToArray();
                    connectedEntities = entityVisualizationControls.Select(GetConnectedEntities).ToArray();
                });

                this.updateTask.ContinueWith(
                    (t) =>
                    {
                        for (var i = 0; i < entityVisualizationControls.Length; i++)
                        {
                            // Checked on each control so that a newer SetBoxValues call, which
                            // cancels this token, stops stale work early. The token also prevents
                            // the continuation from starting once cancelled.
                            if (cancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            // Copying to per-iteration locals gives each deferred UI update its
                            // own control and value; capturing i would let every update see the
                            // final loop index.
                            var localBox = entityVisualizationControls[i];
                            var visibility = this.GetVisibility(connectedEntities[i]);
                            // Only changed values are written back, which keeps UI-thread work to
                            // the controls whose state actually moved.
                            if (!Equals(boxValues[i], visibility))
                            {
                                Execute.DeferOnUIThread(() =>
                                {
                                    localBox.Value = visibility;
                                });
                            }
                        }
                    },
                    cancellationToken);
            }
        }

        /// <summary>
        /// Handled like a scene refresh, on a background task with timing and error logging. It is
        /// only attached while at least one marker is loaded.
        /// </summary>
        private void ShapeManagerShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                ExecuteAndLogTime(this.SetBoxValues, "WaitForUpdateTask", Logger, LogLevel.Debug);
            }).ContinueWithErrorLogging();
        }
    }
}
