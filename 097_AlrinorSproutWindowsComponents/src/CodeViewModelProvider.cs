namespace Alrinor.Sprout.Windows.Components {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Workspace;
    using Caliburn.Micro;

    /// <summary>
    /// View model provider for <see cref="Alrinor.Sprout.Dom.Coding.CodeInfo"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Codecracker", "SC0314:AvoidDuplicatedMethods", Justification = "Single Edition")]
    public sealed class CodeViewModelProvider : IWeakEventListener<ProjectActivatingEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>, IHandle<ModelChangingEventArgs> {
        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static readonly System.Lazy<CodeViewModelProvider> InstanceField = new System.Lazy<CodeViewModelProvider>(() => new CodeViewModelProvider());

        /// <summary>
        /// The document context manager.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// The active project.
        /// </summary>
        private ProjectPerspective activeProject;

        /// <summary>
        /// Area codes of the active project's code lookup table.
        /// </summary>
        private List<CodeInfoViewModel> areaCodes;

        /// <summary>
        /// The document context, controlling universe access to the dom.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// Feature codes of the active project's code lookup table.
        /// </summary>
        private List<CodeInfoViewModel> featureCodes;

        /// <summary>
        /// Free codes of the active project's code lookup table.
        /// </summary>
        private List<CodeInfoViewModel> freeCodes;

        /// <summary>
        /// Line codes of the active project's code lookup table.
        /// </summary>
        private List<CodeInfoViewModel> lineCodes;

        /// <summary>
        /// Point codes of the active project's code lookup table.
        /// </summary>
        private List<CodeInfoViewModel> pointCodes;

        /// <summary>Initializes a new instance of the <see cref="CodeViewModelProvider"/> class.</summary>
        /// <exception cref="ActiveSessionRequiredException">If session is not active.</exception>
        private CodeViewModelProvider() {
            // The singleton is created on first access to Instance, so that first access must
            // happen while a session is active or it throws; the failure is cached by Lazy, so
            // later accesses rethrow it as well.
            Session session = SessionManager.Instance.ActiveSession;
            if (session == null) {
                throw new ActiveSessionRequiredException();
            }

            // Subscribes to the global aggregator for model changes, and separately to the project
            // manager's aggregator for project activation and deactivation.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
            this.activeProject = session.ProjectManager.ActiveProject;
            session.ProjectManager.EventAggregator.Subscribe(this);
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            // The document context is resolved once here and again only when a project activates,
            // so every view model built in between shares this context.
            this.documentContext = this.documentContextManager.GetProjectDocumentContext(this.activeProject);
        }

        /// <summary>Gets the singleton <see cref="CodeViewModelProvider"/> instance.</summary>
        public static CodeViewModelProvider Instance {
            get {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Gets the list of code info view models representing the available area codes of the current project.
        /// </summary>
        public IList<CodeInfoViewModel> AreaCodes {
            get {
                // Lazy build: a null list means "not built or invalidated", so clearing the field
                // is how every handler forces a rebuild; an empty list is a valid built result and
                // is not rebuilt.
                if (this.areaCodes == null) {
                    this.InitAreaCodes();
                }

                // The same list instance is returned on every read until it is invalidated;
                // callers that hold it keep the old list after a change and must read the property
                // again.
                return this.areaCodes;
            }
        }

        /// <summary>
        /// Gets the list of code info view models representing the available feature codes of the current project.
        /// </summary>
        public IList<CodeInfoViewModel> FeatureCodes {
            get {
                if (this.featureCodes == null) {
                    this.InitFeatureCodes();
                }

                return this.featureCodes;
            }
        }

        /// <summary>
        /// Gets the list of code info view models representing the available free codes of the current project.
        /// </summary>
        public IList<CodeInfoViewModel> FreeCodes {
            get {
                if (this.freeCodes == null) {
                    this.InitFreeCodes();
                }

                return this.freeCodes;
            }
        }

        /// <summary>
        /// Gets the list of code info view models representing the available line codes of the current project.
        /// </summary>
        public IList<CodeInfoViewModel> LineCodes {
            get {
                if (this.lineCodes == null) {
                    this.InitLineCodes();
                }

                return this.lineCodes;
            }
        }

        /// <summary>
        /// Gets the list of code info view models representing the available point codes of the current project.
        /// </summary>
        public IList<CodeInfoViewModel> PointCodes {
            get {
                if (this.pointCodes == null) {
                    this.InitPointCodes();
                }

                return this.pointCodes;
            }
        }

        /// <summary>Tries to find the given code info in the active code lookup table.</summary>
        /// <param name="codeInstance">The <see cref="ICodeInstance"/> to return the <see cref="CodeInfo"/> for.</param>
        /// <param name="codeKind">The <see cref="CodeKind"/> for the given <paramref name="codeInstance"/>.</param>
        /// <param name="codeInfo">The resulting <see cref="CodeInfo"/> or null.</param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Use try/get pattern for reference types also")]
        public void TryGetCodeInfo(ICodeInstance codeInstance, CodeKind codeKind, out CodeInfo codeInfo) {
            // Forwards to the active project's lookup table; if no match is found, codeInfo is set
            // according to that table's TryGet, and no success flag is returned here.
            this.activeProject.CodeLookupTable.TryGet(codeInstance, codeKind, out codeInfo);
        }

        /// <summary>
        /// Handles model events.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ModelChangingEventArgs>.Handle(ModelChangingEventArgs message) {
            // Reload or any change to the lookup table or a code table drops all five lists
            // together, so each is rebuilt from current data on its next read; a narrower test
            // would leave screens showing stale codes.
            if (message.Reload || message.AnyChangesOfType<CodeLookupTable>() || message.AnyChangesOfType<CodeTable>()) {
                this.pointCodes = null;
                this.freeCodes = null;
                this.lineCodes = null;
                this.featureCodes = null;
                this.areaCodes = null;
            }
        }

        /// <summary>
        /// Listens for <see cref="System.Windows.WeakEventManager"/> events.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="message">The event message.</param>
        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message) {
            // The project and its document context are replaced before the lists are cleared, so a
            // rebuild triggered by a later read uses the new project's table and context.
            this.activeProject = message.Project;
            this.documentContext = this.documentContextManager.GetProjectDocumentContext(this.activeProject);

            this.pointCodes = null;
            this.freeCodes = null;
            this.lineCodes = null;
            this.featureCodes = null;
            this.areaCodes = null;
        }

        /// <summary>
        /// Listens for <see cref="System.Windows.WeakEventManager"/> events.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="message">The event message.</param>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message) {
            // After deactivation the project is null, so reading any code list or calling
            // TryGetCodeInfo before another project activates will fail when it dereferences the
            // project.
            this.activeProject = null;
            this.documentContext = null;

            this.pointCodes = null;
            this.freeCodes = null;
            this.lineCodes = null;
            this.featureCodes = null;
            this.areaCodes = null;
        }

        /// <summary>Initialize area codes list.</summary>
        private void InitAreaCodes() {
            // The list is assigned before it is filled, so a failure partway through leaves a
            // partly built, non-null list that the getter will not rebuild.
            this.areaCodes = new List<CodeInfoViewModel>();
            // Only codes whose kind is Area are kept, in the order the lookup table yields them;
            // the other four Init methods differ only in the kind they filter on.
            foreach (CodeInfo codeInfo in this.activeProject.CodeLookupTable.Codes.Where(c => c.Code.CodeKind == CodeKind.Area)) {
                // A view model context is requested for each code; all of them come from the same
                // document context, the one captured at the last project activation.
                this.areaCodes.Add(new CodeInfoViewModel(DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.documentContext), codeInfo));
            }
        }

        /// <summary>Initialize feature codes list.</summary>
        private void InitFeatureCodes() {
            this.featureCodes = new List<CodeInfoViewModel>();
            foreach (CodeInfo codeInfo in this.activeProject.CodeLookupTable.Codes.Where(c => c.Code.CodeKind == CodeKind.Feature)) {
                this.featureCodes.Add(new CodeInfoViewModel(DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.documentContext), codeInfo));
            }
        }

        /// <summary>Initialize free codes list.</summary>
        private void InitFreeCodes() {
            this.freeCodes = new List<CodeInfoViewModel>();
            foreach (CodeInfo codeInfo in this.activeProject.CodeLookupTable.Codes.Where(c => c.Code.CodeKind == CodeKind.Free)) {
                this.freeCodes.Add(new CodeInfoViewModel(DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.documentContext), codeInfo));
            }
        }

        /// <summary>Initialize line codes list.</summary>
        private void InitLineCodes() {
            this.lineCodes = new List<CodeInfoViewModel>();
            foreach (CodeInfo codeInfo in this.activeProject.CodeLookupTable.Codes.Where(c => c.Code.CodeKind == CodeKind.Line)) {
                this.lineCodes.Add(new CodeInfoViewModel(DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.documentContext), codeInfo));
            }
        }

        /// <summary>Initialize point codes list.</summary>
        private void InitPointCodes() {
            // Point codes follow the same pattern: assign first, then filter by CodeKind.Point,
            // then wrap each code with the current document context.
            this.pointCodes = new List<CodeInfoViewModel>();
            foreach (CodeInfo codeInfo in this.activeProject.CodeLookupTable.Codes.Where(c => c.Code.CodeKind == CodeKind.Point)) {
                this.pointCodes.Add(new CodeInfoViewModel(DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.documentContext), codeInfo));
            }
        }
    }
}
