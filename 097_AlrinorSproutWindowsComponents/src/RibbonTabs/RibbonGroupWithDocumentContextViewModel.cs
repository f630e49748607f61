namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Base type for ribbon group that is needs to access to the current document.
    /// </summary>
    public abstract class RibbonGroupWithDocumentContextViewModel : RibbonGroupViewModel, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>
    {
        #region Fields

        /// <summary>
        /// The document context.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// The document context manager.
        /// </summary>
        private IDocumentContextManager documentContextManager;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// The project.
        /// </summary>
        private ProjectPerspective project;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupWithDocumentContextViewModel" /> class.
        /// </summary>
        protected RibbonGroupWithDocumentContextViewModel()
            : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupWithDocumentContextViewModel" /> class.
        /// </summary>
        /// <param name="eventAggregator"> The event aggregator. </param>
        protected RibbonGroupWithDocumentContextViewModel(IEventAggregator eventAggregator)
            : this(eventAggregator, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupWithDocumentContextViewModel" /> class.
        /// </summary>
        /// <param name="documentContextManager"> The document context manager. </param>
        protected RibbonGroupWithDocumentContextViewModel(IDocumentContextManager documentContextManager)
            : this(null, documentContextManager)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupWithDocumentContextViewModel" /> class.
        /// </summary>
        /// <param name="eventAggregator"> The event aggregator. </param>
        /// <param name="documentContextManager"> The document context manager. </param>
        protected RibbonGroupWithDocumentContextViewModel(IEventAggregator eventAggregator, IDocumentContextManager documentContextManager)
        {
            // A null aggregator falls back to the shared export, so the parameterless and
            // single-argument constructors still subscribe to project events.
            EventAggregator = eventAggregator ?? ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            // Subscribing here means handlers can run as soon as construction ends, before a
            // derived constructor body has finished.
            EventAggregator.Subscribe(this);
            // The manager is resolved after subscribing; a project event raised in between would
            // find it still null.
            DocumentContextManager = documentContextManager ?? ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets DocumentContext.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return documentContext;
            }

            private set
            {
                documentContext = value;
            }
        }

        /// <summary>
        /// Gets the document context manager.
        /// </summary>
        protected IDocumentContextManager DocumentContextManager
        {
            get
            {
                return documentContextManager;
            }

            private set
            {
                documentContextManager = value;
            }
        }

        /// <summary>
        /// Gets the event aggregator.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get
            {
                return eventAggregator;
            }

            private set
            {
                eventAggregator = value;
            }
        }

        /// <summary>
        /// Gets the project.
        /// </summary>
        protected ProjectPerspective Project
        {
            get
            {
                return project;
            }

            private set
            {
                project = value;
            }
        }

        #endregion

        #region Explicit Interface Methods

        /// <summary>
        /// The message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // The old context is captured before clearing so the hook receives both values, with
            // the new one always null here.
            var tempContext = DocumentContext;
            DocumentContext = null;
            Project = null;
            // Overrides see DocumentContext and Project already cleared when this runs.
            OnDocumentContextChanged(DocumentContext, tempContext);
            // Raised after the hook so bindings observe the state the override may have adjusted.
            NotifyOfPropertyChange("DocumentContext");
        }

        /// <summary>
        /// The message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            var tempContext = DocumentContext;
            // The context comes from the manager for the activated project rather than from the
            // message alone.
            DocumentContext = DocumentContextManager.GetProjectDocumentContext(message.Project);
            // The cast yields null if the message is not a ProjectPerspectiveEventArgs, which
            // would then throw on the Project access.
            Project = (message as ProjectPerspectiveEventArgs).Project;
            // Unlike deactivation, Project is already set to the new value when the override runs.
            OnDocumentContextChanged(DocumentContext, tempContext);
            NotifyOfPropertyChange("DocumentContext");
        }

        /// <summary>
        /// Called when document context changed.
        /// </summary>
        /// <param name="newContext">The new context.</param>
        /// <param name="oldContext">The old context.</param>
        protected virtual void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
        }

        #endregion
    }
}
