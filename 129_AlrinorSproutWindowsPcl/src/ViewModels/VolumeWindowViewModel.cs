/*
 * Conducts the volume method view models with only one active at a time, and is exported as a
 * dockable tool window that starts floating. `Activate` cancels the current method, adjusts the
 * new method's cancel version, applies its surface flyout, makes it active and shows the window in
 * the session captured at construction. A project-deactivated event closes the window in that same
 * session.
 */
namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    using System;
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Internal;
    using Alrinor.Sprout.Dom.Markups;
    using Alrinor.Sprout.Dom.Selection;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;
    using NLog;

    /// <summary>
    /// ViewModel for the volume calculation window.
    /// </summary>
    [SproutExport(typeof(IDockableProvider))]
    public sealed class VolumeWindowViewModel : 
        Conductor<VolumeMethodViewModelBase>.Collection.OneActive,
        IWeakEventListener<ProjectDeactivatedEventArgs>,
        IDockableProvider
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Captured once in the constructor. Later calls use this session even if the active
        /// session has since changed.
        /// </summary>
        private readonly Session session;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeWindowViewModel"/> class.
        /// </summary>
        public VolumeWindowViewModel()
        {
            this.session = Session.ActiveSession;
        }

        #endregion

        #region Properties

        public DockPosition InitialPosition
        {
            get { return DockPosition.Floating; }
        }

        /// <summary>
        /// Reads the active project on each call rather than caching its shape manager.
        /// </summary>
        internal ShapeManager GetShapeManager()
        {
            return Project.ActiveProject.ActiveShapeManager;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Activates the specified method view model.
        /// </summary>
        /// <param name="methodViewModel">The method view model.</param>
        public void Activate(VolumeMethodViewModelBase methodViewModel)
        {
            Logger.Trace("Activate method {0}", methodViewModel.Header);
            if (this.ActiveItem != null)
            {
                // Before cancelling, the outgoing method's `Version` is set one below its
                // `ObjectVersion`.
                this.ActiveItem.Version = this.ActiveItem.ObjectVersion - 1;
                this.ActiveItem.Cancel();
            }

            // Version isn't updated
            methodViewModel.CancelObjectVersion = methodViewModel.ObjectVersion - 1;
            
            // Apply ensures the object is cloned, the calculation is not being edited.
            methodViewModel.ItemSelectionFlyout.ActiveSurfaceFlyout.Apply(null);
            // Assigning `ActiveItem` on a one-active conductor switches the active method. The
            // window is shown only after that.
            this.ActiveItem = methodViewModel;
            session.ShowToolWindow(this);
        }

        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Listens for the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            session.Close(this);
        }

        #endregion

        internal void RefreshDisplay()
        {
        }

        private static ISurface GetActiveSurface()
        {
            // Takes the active shape from the active project's shape manager and returns it
            // through `Real<ISurface>()`.
            return Project.ActiveProject.ActiveShapeManager.GetActiveShape().Real<ISurface>();
        }

        private void OnMethodClosed(VolumeMethodViewModelBase methodViewModel)
        {
            // Marks every `Volume` part in the session's active model as deleted before closing
            // the window.
            session.ActiveModel.Parts.GetFromObjectsOf<Volume>().ToSet().MarkAsDeleted();
            session.Close(this);
        }

        private void RemoveAllItems()
        {
            // Always removes from index 0 until the list is empty. An item is disposed only when
            // both an active project and its shape manager exist; otherwise it is removed without
            // disposal. For example, with three items and no active project, all three are removed
            // and none are disposed.
            while (this.Items.Count > 0)
            {
                if (Project.ActiveProject != null)
                {
                    if (Project.ActiveProject.ActiveShapeManager != null)
                    {
                        this.Items[0].Dispose();
                    }
                }
                this.Items.RemoveAt(0);
            }
        }
    }
}
