using Caliburn.Micro;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// ViewModel for coordinates group in home ribbon tab
    /// </summary>
    public sealed class RibbonTabHomeGroupCoordinatesViewModel : RibbonGroupViewModel,
                                                                 IWeakEventListener<ProjectDeactivatedEventArgs>,
                                                                 IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        #region Fields
        /// <summary>
        /// Resolves the document context for a newly activated project; never reassigned after
        /// construction.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Null while no project is active, which makes CommandParameter null as well.
        /// </summary>
        private IDocumentContext documentContext;

        #endregion

        /// <summary>
        /// Listens to the project activations of the active session, and takes the contexts from the exported manager.
        /// </summary>
        public RibbonTabHomeGroupCoordinatesViewModel()
        {
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            SessionManager.Instance.ActiveSession?.ProjectManager.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// CommandParameter (see RibbonGroupViewModel)
        /// </summary>
        public object CommandParameter
        {
            get
            {
                // A fresh parameter object is built on every read, so bound commands always see
                // the current context rather than a cached one.
                return this.documentContext != null
                           ? new GenericCommandParameters(this.documentContext)
                           : null;
            }
        }

        #region IWeakEventListener<ProjectDeactivatedEventArgs>

        /// <summary>
        /// Dropping the context here keeps commands from acting on a project that is no longer
        /// active.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // remove current reference to the document context (as outdated)
            this.documentContext = null;

            // update bindings by calling Refresh()
            this.Refresh();
        }
        #endregion

        #region IWeakEventListener<ProjectPostActivatedEventArgs>

        /// <summary>
        /// Runs after activation completes, so the manager is asked for the context of the project
        /// carried in the message.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // update the document context when a Project gets activated
            this.documentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);

            // update bindings by calling Refresh()
            this.Refresh();
        }
        #endregion
    }
}
