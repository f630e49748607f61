/*
 * Non-generic base for the volume-method screens of a volume window. It holds the reference
 * surface, the two selection flyouts with their open flags, and a command binding collection.
 * Derived classes supply the header, how the to-object is read back from its flyout, and the
 * reset, report and clear-results behaviour. As a Caliburn.Micro Screen, it takes part in that
 * framework's screen activation like any other screen.
 */
namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Windows.Components;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

    public abstract class VolumeMethodViewModelBase : Screen
    {
        /// <summary>
        /// Exposed through CommandBindings, which has no setter, so callers can add bindings to the
        /// collection but cannot swap the instance.
        /// </summary>
        private readonly CommandBindingCollection commandBindings;

        // Flyout's.
        protected object activeFlyout;

        private ISurface referenceSurface;
        private SelectSurfaceFlyoutViewModel selectReferenceSurfaceFlyout;

        // UI Controller properties.
        protected bool isReferenceSurfaceFlyoutOpen;

        protected bool isToObjectFlyoutOpen;
        private ItemSelectionFlyoutViewModelBase selectToObjectFlyout;
        private ExtendedSurface extendedSurface;
        private VolumeWindowViewModel volumeWindow;

        protected VolumeMethodViewModelBase(VolumeWindowViewModel volumeWindowViewModel)
        {
        }
        public abstract string Header { get; }

        /// <summary>
        /// The setter stores the value without calling NotifyOfPropertyChange.
        /// </summary>
        public ISurface ReferenceSurface
        {
            get { return this.referenceSurface; }
            set { this.referenceSurface = value; }
        }

        public SelectSurfaceFlyoutViewModel SelectReferenceSurfaceFlyout
        {
            get { return this.selectReferenceSurfaceFlyout; }
            private set { this.selectReferenceSurfaceFlyout = value; }
        }

        /// <summary>
        /// The protected setter lets each derived screen install its own selection flyout type.
        /// </summary>
        public ItemSelectionFlyoutViewModelBase SelectToObjectFlyout
        {
            get { return this.selectToObjectFlyout; }
            protected set { this.selectToObjectFlyout = value; }
        }

        public CommandBindingCollection CommandBindings
        {
            get { return this.commandBindings; }
        }

        // UI Controller properties.
        public bool IsReferenceSurfaceFlyoutOpen
        {
            get { return this.isReferenceSurfaceFlyoutOpen; }
            set { this.isReferenceSurfaceFlyoutOpen = value; }
        }

        public bool IsToObjectFlyoutOpen
        {
            get { return this.isToObjectFlyoutOpen; }
            set { this.isToObjectFlyoutOpen = value; }
        }

        /// <summary>
        /// The private setters here and on VolumeWindowViewModel mean only this base class assigns
        /// these values; derived classes can only read them.
        /// </summary>
        protected ExtendedSurface ExtendedSurface
        {
            get { return this.extendedSurface; }
            private set { this.extendedSurface = value; }
        }

        protected VolumeWindowViewModel VolumeWindowViewModel
        {
            get { return this.volumeWindow; }
            private set { this.volumeWindow = value; }
        }

        public abstract void ClearResults();

        private void OnResetExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void OnReportExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// The parameter is typed as the base flyout class, so any selection flyout can be passed
        /// in for the derived class to read its chosen item from.
        /// </summary>
        protected abstract void SetToObjectFromFlayout(ItemSelectionFlyoutViewModelBase flayout);
        public abstract void Reset();

        
        public abstract void Report();
    }
}
