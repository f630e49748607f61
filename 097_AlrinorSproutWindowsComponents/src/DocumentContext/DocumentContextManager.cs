/*
 * Hands out document contexts by asking a lookup for the context that belongs to a given context
 * type and perspective. The public getters pick both of these and all go through
 * GetDocumentContext. The perspective is either passed in, the active project, or the session
 * entry found under a key. GetDocumentContext also subscribes this manager to the perspective's
 * Disposing event, and Listen later drops that perspective's contexts and unsubscribes. Global and
 * project getters need an active session, and the project getters also need an active project.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.DocumentContext
{
    public sealed class DocumentContextManager :
        IDocumentContextManager, IWeakEventListener<EventArgs>
    {
        /// <summary>
        /// Keyed by context type and perspective; cleared whole by CleanUpAllDocumentContexts and
        /// pruned per perspective in Listen.
        /// </summary>
        private readonly DocumentContextLookup documentContextLookup;

        /// <summary>
        /// Cleans up all the document contexts.
        /// </summary>
        public void CleanUpAllDocumentContexts()
        {
            // Disposing subscriptions made in GetDocumentContext are not removed here.
            documentContextLookup.Clear();
        }

        public IDocumentContext GetCoordinateSystemManagerDocumentContext(Workspace.IPerspective perspective)
        {
            return GetDocumentContext<CoordinateSystemManagerDocumentContext>(perspective);
        }

        public IDocumentContext GetGlobalCoordinateSystemManagerDocumentContext()
        {
            // Global getters pick the perspective stored in the active session under a key, and
            // the type argument picks which context is built for it.
            return GetGlobalDocumentContext<CoordinateSystemManagerDocumentContext>(DocumentContextKeys.CoordinateSystemManagerDocumentContextKey);
        }

        public IDocumentContext GetGlobalDocumentContext(string globalCatalogId)
        {
            return GetGlobalDocumentContext<PredefinedDocumentContext>(globalCatalogId);
        }

        public IDocumentContext GetGlobalImagingDocumentContext()
        {
            return GetGlobalDocumentContext<ImagingDocumentContext>(DocumentContextKeys.CatalogKeyImaging);
        }

        public IDocumentContext GetGlobalPredefinedDocumentContext()
        {
            return GetGlobalDocumentContext<PredefinedDocumentContext>(DocumentContextKeys.CatalogKeyDevice);
        }

        public IDocumentContext GetPredefinedDocumentContext(Workspace.IPerspective perspective)
        {
            return GetDocumentContext<PredefinedDocumentContext>(perspective);
        }

        public IDocumentContext GetProjectDocumentContext()
        {
            // Throws when there is no session or no project; TryGetProjectDocumentContext makes
            // the same checks but returns false instead.
            Session activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            ProjectPerspective perspective = activeSession.ProjectManager.ActiveProject;

            if (perspective == null)
            {
                throw new ActiveProjectRequiredException();
            }

            return GetProjectDocumentContext(perspective);
        }

        public IDocumentContext GetProjectDocumentContext(Workspace.IPerspective perspective)
        {
            return GetDocumentContext<ProjectDocumentContext>(perspective);
        }

        public bool TryGetProjectDocumentContext(out IDocumentContext documentContext)
        {
            Session activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                documentContext = null;
                return false;
            }
            ProjectPerspective perspective = activeSession.ProjectManager.ActiveProject;
            if (perspective == null)
            {
                documentContext = null;
                return false;
            }

            documentContext = GetProjectDocumentContext(perspective);
            return true;
        }

        public DocumentContextManager()
        {
            // Keys are context types and values build a context for a perspective; these four
            // types are exactly the type arguments the getters use.
            Dictionary<object, Func<Workspace.IPerspective, IDocumentContext>> dictionary = new Dictionary<object, Func<Workspace.IPerspective, IDocumentContext>>();
            // The cast requires a ProjectPerspective; any other perspective reaching this factory
            // throws InvalidCastException.
            dictionary[typeof(ProjectDocumentContext)] = (Workspace.IPerspective p) => new ProjectDocumentContext((ProjectPerspective)p);
            dictionary[typeof(CoordinateSystemManagerDocumentContext)] = (Workspace.IPerspective p) => new CoordinateSystemManagerDocumentContext(p);
            dictionary[typeof(ImagingDocumentContext)] = (Workspace.IPerspective p) => new ImagingDocumentContext(p);
            dictionary[typeof(PredefinedDocumentContext)] = (Workspace.IPerspective p) => new PredefinedDocumentContext(p);
            documentContextLookup = new DocumentContextLookup(dictionary);
        }

        void IWeakEventListener<EventArgs>.Listen(object sender, EventArgs message)
        {
            if (!(sender is Workspace.IPerspective perspective))
            {
                return;
            }

            // Reference comparison: only the shared EventArgs.Empty instance triggers cleanup, and
            // any other EventArgs object is ignored.
            if (message != EventArgs.Empty)
            {
                return;
            }

            // Drops the contexts held for this perspective, then unsubscribes so the manager stops
            // hearing from it.
            documentContextLookup.RemoveAll(perspective);
            perspective.Disposing.Unsubscribe(this);
        }

        private IDocumentContext GetDocumentContext<T>(Workspace.IPerspective perspective)
        {
            // Global getters also land here if the session yields null for the key.
            if (perspective == null)
            {
                throw new ArgumentNullException(nameof(perspective));
            }

            IDocumentContext documentContext = documentContextLookup.GetOrCreate(typeof(T), perspective);
            // Runs on every request, not only when a context is created.
            perspective.Disposing.Subscribe(this);

            return documentContext;
        }

        private IDocumentContext GetGlobalDocumentContext<T>(string sessionKey)
        {
            Session activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // Example: GetGlobalImagingDocumentContext passes CatalogKeyImaging, so the
            // perspective stored under that key gets an ImagingDocumentContext.
            return GetDocumentContext<T>(activeSession[sessionKey]);
        }
    }
}
