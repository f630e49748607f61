/*
 * Base view model for the volume methods listed in a volume window, driving two selection flyouts:
 * one for a reference surface and one for a "to" object. Opening a flyout activates its view model
 * and records it as the active flyout. Accepting applies the active flyout's selection. A chosen
 * surface becomes ReferenceSurface, which is then wrapped in an ExtendedSurface using the
 * document's perspective. A chosen object goes to the derived class through SetToObjectFromFlyout.
 * Derived classes also supply the to-object flyout and the result, report and reset behaviour.
 */
using System.Windows.Input;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Features;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    ///<summary>
    /// Base class for all volume methods.
    ///</summary>
    public abstract class VolumeMethodViewModelBase : Screen
    {
        /// <summary>
        /// The flyout that accepting applies to; set whenever a flyout opens, so the one opened
        /// last wins, and cleared after accept or cancel.
        /// </summary>
        private object activeFlyout;
        private bool isReferenceSurfaceFlyoutOpen;
        private bool isToObjectFlyoutOpen;
        private ISurface referenceSurface;
        private ICommand acceptFlyout;
        private ICommand cancelFlyout;
        private readonly CommandBindingCollection commandBindings;
        private readonly SelectSurfaceFlyoutViewModel selectReferenceSurfaceFlyout;
        private ItemSelectionFlyoutViewModelBase selectToObjectFlyout;
        private ExtendedSurface extendedSurface;
        private readonly VolumeWindowViewModel volumeWindowViewModel;
        /// <summary>
        /// Removes all calculated volumes.
        /// </summary>
        public abstract void ClearResults();
        /// <summary>
        /// Sets the settings of the generator to the settings of the selected report definition.
        /// </summary>
        public abstract void Report(object selectedReportDefinition);
        /// <summary>
        /// Resets the settings to the default values of the generator.
        /// </summary>
        public abstract void Reset();
        /// <summary>
        /// Method that is called when the to-object flyout is accepted.
        /// </summary>
        protected abstract void SetToObjectFromFlyout(ItemSelectionFlyoutViewModelBase flyout);
        public ICommand AcceptFlyoutCommand
        {
            get { return acceptFlyout; }
            private set { acceptFlyout = value; }
        }

        public ICommand CancelFlyoutCommand
        {
            get { return cancelFlyout; }

            private set { cancelFlyout = value; }
        }

        public CommandBindingCollection CommandBindings
        {
            get { return commandBindings; }
        }

        public bool IsReferenceSurfaceFlyoutOpen {
            get {
                return isReferenceSurfaceFlyoutOpen;
            }

            // The early return on an unchanged value keeps repeated writes from reactivating the
            // flyout or raising notifications again.
            set {
                if(object.Equals(isReferenceSurfaceFlyoutOpen, value))
                {
                    return;
                }

                isReferenceSurfaceFlyoutOpen = value;
                if(isReferenceSurfaceFlyoutOpen)
                {
                    // If the flyout is still active, it is deactivated first so that the following
                    // Activate runs a fresh activation rather than being skipped as already
                    // active.
                    if(SelectReferenceSurfaceFlyout.IsActive)
                    {
                        ((IDeactivate)SelectReferenceSurfaceFlyout).Deactivate(false);
                    }

                    ((IActivate)SelectReferenceSurfaceFlyout).Activate();
                    activeFlyout = SelectReferenceSurfaceFlyout;
                }
                else
                {
                    ((IDeactivate)SelectReferenceSurfaceFlyout).Deactivate(false);
                }

                // Raises a Caliburn change notification so bound views pick up the new open state.
                NotifyOfPropertyChange((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4534));
            }
        }

        public bool IsToObjectFlyoutOpen {
            get {
                return isToObjectFlyoutOpen;
            }

            // Works like IsReferenceSurfaceFlyoutOpen. The equality check also means that closing
            // an already closed flyout never touches SelectToObjectFlyout.
            set {
                if(object.Equals(isToObjectFlyoutOpen, value))
                {
                    return;
                }

                isToObjectFlyoutOpen = value;
                if(isToObjectFlyoutOpen)
                {
                    if(SelectToObjectFlyout.IsActive)
                    {
                        ((IDeactivate)SelectToObjectFlyout).Deactivate(false);
                    }

                    ((IActivate)SelectToObjectFlyout).Activate();
                    activeFlyout = SelectToObjectFlyout;
                }
                else
                {
                    ((IDeactivate)SelectToObjectFlyout).Deactivate(false);
                }

                NotifyOfPropertyChange((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(4594));
            }
        }

        public ISurface ReferenceSurface {
            get {
                return referenceSurface;
            }

            // The comparison is by reference, so assigning the same surface object again keeps the
            // existing ExtendedSurface.
            set {
                if(value == referenceSurface)
                {
                    return;
                }

                referenceSurface = value;
                // A null surface clears the wrapper; otherwise a new wrapper is built from the
                // surface and the current document perspective, so this needs
                // VolumeWindowViewModel and its DocumentContext to be available.
                ExtendedSurface = referenceSurface == null ? null : new ExtendedSurface(referenceSurface, VolumeWindowViewModel.DocumentContext.Perspective);
            }
        }

        public SelectSurfaceFlyoutViewModel SelectReferenceSurfaceFlyout
        {
            get { return selectReferenceSurfaceFlyout; }
        }

        public ItemSelectionFlyoutViewModelBase SelectToObjectFlyout
        {
            get { return selectToObjectFlyout; }

            // Derived classes assign this; it may stay null, which the accept path checks before
            // use.
            protected set { selectToObjectFlyout = value; }
        }

        protected ExtendedSurface ExtendedSurface
        {
            get { return extendedSurface; }

            private set { extendedSurface = value; }
        }

        /// <summary>
        /// Initializes a new instance for the volume window that lists this method.
        /// </summary>
        protected VolumeMethodViewModelBase(VolumeWindowViewModel volumeWindowViewModel)
        {
            this.volumeWindowViewModel = volumeWindowViewModel;

            // Subscribed as the window is, so the method hears the project (de)activations it listens to.
            Alrinor.Sprout.Workspace.Session.SessionManager.Instance.ActiveSession?.ProjectManager.EventAggregator.Subscribe(this);
        }

        protected VolumeWindowViewModel VolumeWindowViewModel
        {
            get { return volumeWindowViewModel; }
        }

        private void OnAcceptFlyout(object sender)
        {
            // Only the flyout recorded in activeFlyout is applied; if none is recorded, nothing is
            // applied, but the state is still cleared and refreshed.
            if(activeFlyout == SelectReferenceSurfaceFlyout)
            {
                ReferenceSurface = SelectReferenceSurfaceFlyout.SelectedSurface;
                // Writes the field rather than the property, so the flyout is not deactivated here
                // and no single-property notification is raised.
                isReferenceSurfaceFlyoutOpen = false;
            }
            else if(SelectToObjectFlyout != null && activeFlyout == SelectToObjectFlyout)
            {
                SetToObjectFromFlyout(SelectToObjectFlyout);
                isToObjectFlyoutOpen = false;
            }

            activeFlyout = null;
            // Caliburn's Refresh notifies bindings for every property, which covers the open flags
            // written directly above and the new surface.
            Refresh();
        }

        private void OnCancelFlyout(object sender)
        {
            // Goes through the property setters, so each open flyout is deactivated and notifies
            // its binding, while flyouts already closed are left untouched.
            IsReferenceSurfaceFlyoutOpen = false;
            IsToObjectFlyoutOpen = false;
            activeFlyout = null;
        }
    }
}
