using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Columns
{
    /// <summary>
    /// Grid column whose cells are visibility toggles for each row's linked entity; refreshes them
    /// when the scene publishes SceneRefreshedEventArgs or the shape manager reloads shapes.
    /// </summary>
    public sealed class EntityReferenceVisibilityMarkerColumn : Telerik.Windows.Controls.GridViewColumn, IHandle<SceneRefreshedEventArgs>
    {
        /// <summary>
        /// Holds the object reference a toggle stands for, so handlers can find it from the control
        /// alone.
        /// </summary>
        public static readonly DependencyProperty ConnectedReferenceProperty = DependencyProperty.RegisterAttached(
           "ConnectedReference",
            typeof(IObjectReference),
            typeof(EntityReferenceVisibilityMarkerColumn),
            new PropertyMetadata(null));

        private static readonly Logger Logger = (Logger)NLog.LogManager.GetCurrentClassLogger();

        private static readonly IList Visualizations;

        private readonly HashSet<EnumVisualizationControl> loadedControls = new HashSet<EnumVisualizationControl>();

        private readonly object updateTaskLock = new object();

        private CancellationTokenSource updateCancellationTokenSource;

        private Task updateTask;

        /// <summary>
        /// The enum visualizations are loaded once and shared by every cell of every instance.
        /// </summary>
        static EntityReferenceVisibilityMarkerColumn()
        {
            var visualizationContainer = new SharedResourceDictionary();
            visualizationContainer.Source = new Uri("/Alrinor.Sprout.Windows.Components.ObjectInspector;Component/Resourcedictionaries/EnumVisualizationDictionary.xaml", UriKind.Relative);
            Visualizations = (IList)visualizationContainer[typeof(EnumVisualization)];
        }

        public EntityReferenceVisibilityMarkerColumn()
        {
            // The column subscribes itself for the scene refresh message; no unsubscribe appears
            // here.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
            // UniqueName is taken from SceneInteractionColumn's type name, not this class.
#if OTHER_DOMAIN_VERSION // SceneInteractionColumn and SceneVisibility are in no part
            this.UniqueName = typeof(SceneInteractionColumn).Name;
#endif
        }

        public override bool IsReadOnly => true;

        public static IObjectReference GetConnectedReference(EnumVisualizationControl element)
        {
            return (IObjectReference)element.GetValue(ConnectedReferenceProperty);
        }

        public static void SetConnectedReference(EnumVisualizationControl element, IObjectReference value)
        {
            element.SetValue(ConnectedReferenceProperty, value);
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Rows that are not NodeViewModel with an IDomainItemViewModel value get no cell
            // element.
            var itemModel = (dataItem as NodeViewModel)?.ValueViewModel as IDomainItemViewModel;
            if (itemModel == null)
                return null;

            var checkbox = new EnumVisualizationControl();
            checkbox.IsEnabled = true;
#if OTHER_DOMAIN_VERSION // SceneInteractionColumn and SceneVisibility are in no part
            checkbox.EnumType = typeof(SceneVisibility);
#endif
            checkbox.Visualizations = Visualizations;
            checkbox.SwitchMode = SwitchMode.OpenClosed;
            checkbox.HorizontalAlignment = HorizontalAlignment.Center;

            // IObjectReference can be null because we create all items (empty cells as well)
            var connectedReference = (IObjectReference)itemModel.ERef;
            // Cells without a linked entity stay as a plain toggle with no value, handlers or
            // reference.
            if (connectedReference == null)
                return checkbox;

            SetConnectedReference(checkbox, connectedReference);
            checkbox.Value = this.GetVisibility(connectedReference);
            checkbox.Loaded += CheckboxLoaded;
            checkbox.Unloaded += CheckBoxUnloaded;
            // The reference is read back from the sender rather than captured, so the handler
            // follows the attached property.
            checkbox.Clicked += (s, a) =>
               {
                   ChangeVisibility(GetConnectedReference((EnumVisualizationControl)s));
               };

            return checkbox;
        }

        /// <summary>
        /// Runs on a pool thread so the handler returns at once; failures are only logged.
        /// </summary>
        void IHandle<SceneRefreshedEventArgs>.Handle(SceneRefreshedEventArgs message)
        {
            Task.Factory.StartNew(
                () =>
                {
                    Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(this.SetBoxValues, "Scene refresh complete. Box values have been adapted.", Logger, LogLevel.Info);
                }).ContinueWithErrorLogging();
        }

        private void CancelUpdateTask()
        {
            if (this.updateTask != null && this.updateTask.IsCompleted == false && this.updateCancellationTokenSource != null)
            {
                this.updateCancellationTokenSource.Cancel();
                try
                {
                    this.updateTask.Wait();
                }
                catch (AggregateException ex)
                {
                    // Only cancellation is swallowed; any other inner exception is rethrown by
                    // Handle.
                    ex.Handle((e) => e is OperationCanceledException);
                }
            }

            // The old source is disposed and replaced even when no update ran, so the first call
            // also gets a usable token.
            this.updateCancellationTokenSource?.Dispose();
            this.updateCancellationTokenSource = new CancellationTokenSource();
        }

        private void ChangeVisibility(IObjectReference reference)
        {
            // Deferred to the UI thread so the shape manager is queried and the event published
            // there.
            Execute.DeferOnUIThread(() =>
            {
                var hiddenReferences = new List<IObjectReference>();
                var visibleReferences = new List<IObjectReference>();
                // The state is read again at click time; an entity in NoInteraction is requested
                // hidden, any other state visible.
                if (this.GetVisibility(reference) == EntityVisibilityState.NoInteraction)
                    hiddenReferences.Add(reference);
                else
                    visibleReferences.Add(reference);

                ServiceProvider.Current.GetExport<IEventAggregator>().Value.Publish(new VisibleEntitiesChangedEventArgs(hiddenReferences, visibleReferences));
            });
        }

        private void CheckboxLoaded(object sender, RoutedEventArgs e)
        {
            var checkbox = (EnumVisualizationControl)sender;

            // first Checkbox that is loaded needs the value immediately
            checkbox.Value = this.GetVisibility(GetConnectedReference(checkbox));

            try
            {
                Monitor.Enter(this.loadedControls);
                this.loadedControls.Add((EnumVisualizationControl)sender);
            }
            finally
            {
                Monitor.Exit(this.loadedControls);
            }

            // The shape manager handler is attached only when the first cell loads and removed
            // when the last one unloads, so it is added once for the whole column. The count is
            // read outside the lock, which is only correct while Loaded and Unloaded arrive on the
            // UI thread.
            if (this.loadedControls.Count == 1)
            {
                ProjectDisplayManager.ShapeManager.ShapesLoaded += this.ShapeManagerShapesLoaded;
            }
        }

        private void CheckBoxUnloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Monitor.Enter(this.loadedControls);
                this.loadedControls.Remove((EnumVisualizationControl)sender);
            }
            finally
            {
                Monitor.Exit(this.loadedControls);
            }

            if (this.loadedControls.Count == 0)
            {
                ProjectDisplayManager.ShapeManager.ShapesLoaded -= this.ShapeManagerShapesLoaded;
            }
        }

        private EntityVisibilityState GetVisibility(IObjectReference reference)
        {
            return ProjectDisplayManager.ShapeManager.IsEntityVisible(reference);
        }

        private void SetBoxValues()
        {
            // A snapshot is taken so cells loading or unloading during the update do not change
            // the collection being iterated.
            EnumVisualizationControl[] boxes;
            try
            {
                Monitor.Enter(this.loadedControls);
                boxes = this.loadedControls.ToArray();
            }
            finally
            {
                Monitor.Exit(this.loadedControls);
            }

            // The update lock keeps two background refreshes from swapping the token source and
            // updateTask at the same time.
            try
            {
                Monitor.Enter(this.updateTaskLock);
                // Waits for any running update to stop before a new token source is created, so
                // two loops never write the same boxes.
                this.CancelUpdateTask();
                var cancellationToken = this.updateCancellationTokenSource.Token;
                object[] boxValues = null;
                IObjectReference[] connectedReferences = null;
                // The current values and references are read on the UI thread because they are
                // dependency properties; the comparison loop then runs off it and only pushes
                // changed values back.
                this.updateTask = Execute.OnUIThreadAsync(
                    () =>
                    {
                        boxValues = boxes.Select(b => b.Value).ToArray();
                        connectedReferences = boxes.Select(EntityReferenceVisibilityMarkerColumn.GetConnectedReference).ToArray();
                    });

                // The continuation gets the same token, so a newer refresh cancelling the source
                // stops this loop between boxes; boxes already queued for the UI thread are still
                // set.
                this.updateTask.ContinueWith(
                    _ =>
                    {
                        for (var index = 0; index < boxes.Length; index++)
                        {
                            if (cancellationToken.IsCancellationRequested)
                                return;

                            EnumVisualizationControl localBox = boxes[index];
                            var oldValue = boxValues[index];
                            var newValue = this.GetVisibility(connectedReferences[index]);
                            if (object.Equals(oldValue, newValue))
                                continue;

                            Execute.DeferOnUIThread(() =>
                            {
                                localBox.Value = newValue;
                            });
                        }
                    },
                    cancellationToken);
            }
            finally
            {
                Monitor.Exit(this.updateTaskLock);
            }
        }

        private void ShapeManagerShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            Task.Factory.StartNew(
                () =>
                {
                    Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(this.SetBoxValues, "Update complete. Box values have been adapted.", Logger, LogLevel.Info);
                }).ContinueWithErrorLogging();
        }
    }
}
