/*
 * Serves as the adjustment tab of the object inspector, showing five grids whose roots come from a
 * shared AdjustmentTreeBuilder. When the model changes, it forces a refresh while the tab is
 * hidden if a loops, network or pre-analysis computation took part. After a tree update it reads
 * the model-change arguments stored in the update context and picks the results grid for the
 * computation found. It then queues UI work that navigates that grid to its root, selects it,
 * brings this tab forward and selects the first new adjustment result in the document.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Adjustment;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using System;
    using System.Linq;
    using System.Windows.Threading;
    using ModelChangedEventArgs = Alrinor.Sprout.Interactivity.ModelChangedEventArgs;
    using IDocumentContext = Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext;

    internal sealed partial class AdjustmentTabViewModel : TabViewModelBase
    {
        /// <summary>
        /// Supplies the root of every grid below, so the properties stay in step with whatever tree
        /// it has built.
        /// </summary>
        private readonly AdjustmentTreeBuilder adjustmentTreeBuilder;

        public RootContainerViewModel ControlPointGrid
        {
            get
            {
                return this.adjustmentTreeBuilder.ControlPointsRoot;
            }
        }

        public override bool HasItems
        {
            get
            {
                // The tab counts as empty only when all five grids are empty; any single non-empty
                // grid makes this true.
                return this.LoopsResultsGrid.HasItems || this.ControlPointGrid.HasItems || this.ObservationsGrid.HasItems || this.NetworkAdjustmentResultsGrid.HasItems || this.PreAnalysisResultsGrid.HasItems;
            }
        }

        public RootContainerViewModel LoopsResultsGrid
        {
            get
            {
                return this.adjustmentTreeBuilder.LoopsResultRoot;
            }
        }

        public RootContainerViewModel NetworkAdjustmentResultsGrid
        {
            get
            {
                return this.adjustmentTreeBuilder.NetworkAdjustmentResultRoot;
            }
        }

        public RootContainerViewModel ObservationsGrid
        {
            get
            {
                return this.adjustmentTreeBuilder.ObservationsRoot;
            }
        }

        public RootContainerViewModel PreAnalysisResultsGrid
        {
            get
            {
                return this.adjustmentTreeBuilder.PreAnalysisResultRoot;
            }
        }

        /// <summary>
        /// Returning true makes the tab update while it is not shown, so fresh computation results
        /// are ready when the user opens it.
        /// </summary>
        protected override bool UpdateIfNotActive(
            ModelChangedEventArgs args,
            Func<IDocumentContext> documentContext)
        {
            // Checks the operation together with every operation Operation.Flatten yields from it,
            // so a compute step inside a larger operation still counts.
            if (Operation.Flatten(args.Operation).Any(o => o is ComputeNetworkOperation || o is ComputePreAnalysisOperation || o is ComputeLoopsOperation))
            {
                return true;
            }

            return base.UpdateIfNotActive(args, documentContext);
        }

        private void OnTreeUpdated(object sender, TreeUpdatedEventArgs e)
        {
            ModelChangedEventArgs modelChangedEventArgs;
            object mcea;
            NodeViewModel nodeToSelect = null;
            RootContainerViewModel containerToSelect = null;
            Alrinor.Sprout.Model.IEntity resultToSelect = null;

            // Each guard below ends silently when the update carries no context, no stored
            // model-change entry, or an entry that is not ModelChangedEventArgs.
            if (e.Context == null)
            {
                return;
            }

            if (!e.Context.Expando.TryGetValue(
                                               ModelChangedEventArgs.ModelChangedEventArgsKey,
                                               out mcea))
            {
                return;
            }

            modelChangedEventArgs = mcea as ModelChangedEventArgs;

            if (modelChangedEventArgs == null)
            {
                return;
            }

            // The branches are tested in order, so if one operation holds both loops and network
            // computations, the loops grid wins.
            if (Operation.Flatten(modelChangedEventArgs.Operation).Any(o => o is ComputeLoopsOperation))
            {
                containerToSelect = LoopsResultsGrid;
                // A direct cast, so these arguments must be PersistenceCatalogEventArgs or an
                // InvalidCastException is thrown.
                var first = ((Alrinor.Sprout.Interactivity.PersistenceCatalogEventArgs)modelChangedEventArgs).NewEntitiesOfType<Alrinor.Sprout.Dom.Adjustment.AdjustmentResult>().FirstOrDefault();
                // With no new adjustment result, the tab is neither switched nor navigated.
                if (first == null)
                {
                    return;
                }

                nodeToSelect = containerToSelect.Root;
                resultToSelect = first;
            }
            else if (Operation.Flatten(modelChangedEventArgs.Operation).Any(o => o is ComputeNetworkOperation))
            {
                containerToSelect = NetworkAdjustmentResultsGrid;
                var first = ((Alrinor.Sprout.Interactivity.PersistenceCatalogEventArgs)modelChangedEventArgs).NewEntitiesOfType<Alrinor.Sprout.Dom.Adjustment.AdjustmentResult>().FirstOrDefault();
                if (first == null)
                {
                    return;
                }

                nodeToSelect = containerToSelect.Root;
                resultToSelect = first;
            }
            else if (Operation.Flatten(modelChangedEventArgs.Operation).Any(o => o is ComputePreAnalysisOperation))
            {
                containerToSelect = PreAnalysisResultsGrid;
                var first = ((Alrinor.Sprout.Interactivity.PersistenceCatalogEventArgs)modelChangedEventArgs).NewEntitiesOfType<Alrinor.Sprout.Dom.Adjustment.AdjustmentResult>().FirstOrDefault();
                if (first == null)
                {
                    return;
                }

                nodeToSelect = containerToSelect.Root;
                resultToSelect = first;
            }
            else
            {
                // Any other operation leaves the current tab and selection unchanged.
                return;
            }

            // Runs on the UI thread at ApplicationIdle priority, after the dispatcher has finished
            // higher-priority work such as layout.
            Execute.BeginOnUIThread(
                     () =>
                     {
                         // Jump to Adjustment Results control view
                         containerToSelect.CurrentPath = nodeToSelect.CompleteNavigationPath;
                         // IndexOf gives -1 if the container is not among Items.
                         this.SelectedIndex = this.Items.IndexOf(containerToSelect);

                         // tell parent to make this the selected tab (this.Parent is the ObjectInspectorViewModel)
                         ((ObjectInspectorViewModel)this.Parent).ActiveItem = this;

                         if (resultToSelect != null)
                         {
                             // Passes this tab as the source of the selection, along with the
                             // result wrapped as a SelectedItem.
                             e.Context.DocumentContext.SelectionManager.Select(
                                                              this,
                                                              new Alrinor.Sprout.Windows.Components.Contracts.SelectedItem(resultToSelect));
                         }
                     },
                     DispatcherPriority.ApplicationIdle);
        }
    }
}
