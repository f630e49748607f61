/*
 * Shows the proposed GNSS baselines held by an establisher service as a flat list of grid rows
 * under one root node, and keeps that list current only while the view is active. Activate and
 * Deactivate both go through the IsActive setter, which either subscribes to the service's two
 * events and loads the rows, or unsubscribes and destroys the rows. Both event handlers queue a
 * full reload on the UI thread, which rebuilds the list from the service's current collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    public sealed class GnssProposedBaselinesViewModel : PropertyChangedBase, IActivate, IDeactivate
    {
        #region fields, constructor and events

        private readonly IGNSSProposedBaselineEstablisher baselineEstablisher;
        private readonly DomainItemViewModelContext context;
        private readonly NodeViewModel rootNode;
        private bool isActive;

        public GnssProposedBaselinesViewModel(DomainItemViewModelContext context)
        {
            this.context = context;
            // The establisher is resolved once, at construction, from the current service provider
            // rather than passed in.
            this.baselineEstablisher = ServiceProvider.Current.GetExport<IGNSSProposedBaselineEstablisher>().Value;
            // Only the root node's children are exposed through Baselines, so the root serves as a
            // container for the rows.
            this.rootNode = new NodeViewModel<BaseViewModel>(IdReferences.Baselines,
                                                             new BaseViewModel(Resources.ProposedBaselines));
            // An empty handler keeps the event's delegate from ever being null.
            this.AttemptingDeactivation += (sender, args) => { };
        }

        public event EventHandler<ActivationEventArgs> Activated;
        public event EventHandler<DeactivationEventArgs> AttemptingDeactivation;
        public event EventHandler<DeactivationEventArgs> Deactivated;

        #endregion

        #region properties

        public INodeViewModelCollectionView Baselines
        {
            get { return this.rootNode.Children.ChildrenView; }
        }

        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                // Without this guard, a repeated true would subscribe the handlers twice, so each
                // event would trigger two reloads and one later unsubscribe would leave a handler
                // attached.
                if (this.isActive == value)
                {
                    return;
                }

                this.isActive = value;

                if (this.isActive)
                {
                    this.baselineEstablisher.ProposedBaselinesEstablished += this.OnProposedBaselinesEstablished;
                    this.baselineEstablisher.ProposedBaselinesRefreshed += this.ProposedBaselinesRefreshed;
                    // The handlers are attached before the first load, so a change announced after
                    // this point still triggers a reload.
                    this.LoadGNSSProposedBaselines();
                }
                else
                {
                    this.baselineEstablisher.ProposedBaselinesEstablished -= this.OnProposedBaselinesEstablished;
                    this.baselineEstablisher.ProposedBaselinesRefreshed -= this.ProposedBaselinesRefreshed;

                    // Rows are destroyed and the update is forced to happen synchronously, so the
                    // list is empty as soon as deactivation returns.
                    this.Clear(true, true);
                }
            }
        }

        #endregion

        #region methods

        //ACTIVATE, "OPEN" THE VIEW
        public void Activate()
        {
            // Activated is raised only on a real change from inactive to active, so repeated calls
            // do nothing.
            if (this.IsActive)
            {
                return;
            }

            this.IsActive = true;

            var handler = this.Activated;
            if (handler != null)
            {
                handler(this, new ActivationEventArgs());
            }
        }

        //CLEAR, REMOVE ALL ROWS
        public void Clear(bool destroy, bool forceSyncUpdate)
        {
            this.rootNode.Children.Clear(destroy, forceSyncUpdate);
        }

        //DEACTIVATE, "CLOSE" THE VIEW
        public void Deactivate(bool close)
        {
            // Deactivated is likewise raised only when the view was active.
            if (!this.isActive)
            {
                return;
            }

            this.IsActive = false;

            var handler = this.Deactivated;
            if (handler != null)
            {
                handler(this, new DeactivationEventArgs());
            }
        }

        public void OnSelectionChanged(RoutedEventArgs args)
        {
            // The routed selection change is applied to the document context's selection.
            args.AppendAndRemoveSelection(this.context.DocumentContext);
        }

        private void LoadGNSSProposedBaselines()
        {
            // Each load clears all rows first, so the list always mirrors the service's collection
            // and never accumulates duplicates. Baselines whose ProcessingTool is Unknown are left
            // out, and each row is built from the baseline's Position.
            this.rootNode.Children.Clear(true, false);
            this.rootNode.Children.AddRange(
                this.baselineEstablisher.ProposedBaselines.Where(g => g.ProcessingTool != ProcessingTool.Unknown)
                    .Select(pb =>
                            new NodeViewModel<GNSSBaselineGridViewModel>(
                                new GNSSBaselineGridViewModel(this.context, pb.Position))));
        }

        private void OnProposedBaselinesEstablished(object sender, EventArgs e)
        {
            // The reload is queued on the UI thread rather than run here, so the event can be
            // raised from any thread and the handler returns at once.
            Execute.BeginOnUIThread(this.LoadGNSSProposedBaselines);
        }

        private void ProposedBaselinesRefreshed(object sender, EventArgs e)
        {
            // A refresh triggers the same full rebuild as establishment.
            Execute.BeginOnUIThread(this.LoadGNSSProposedBaselines);
        }

        #endregion
    }
}
