/*
 * Coordinates image observation state for the active project: it tracks the active image group,
 * stereo pair and edit mode, relays point pick and removal requests as events, and keeps one
 * shared forward intersection context per image group. Callers get a context's ForwardIntersection
 * or RemotePoint through a Get method, which creates the context on first use and adds a
 * reference, and should pair it with a Release call. Project activation and deactivation messages
 * from the event aggregator dispose every context and swap the document context that new contexts
 * are built with. All dictionary access is serialized by locking the dictionary itself.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    [SproutExport(typeof(IImageObservationCoordinator))]
    public partial class ImageObservationCoordinator : IImageObservationCoordinator, IHandle<ProjectPostActivatedEventArgs>,
        IHandle<ProjectDeactivatingEventArgs>
    {
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Keyed by image group; each value wraps a shared context with a reference count. The
        /// dictionary object is also the lock for every read and write of it.
        /// </summary>
        private readonly EntityDictionary<IImageGroup, RefCountDisposable<ForwardIntersectionContext>> forwardIntersections;
        private IImageGroup activeImageGroup;

        private bool isEditMode;

        /// <summary>
        /// Subscribes to the event aggregator so the two IHandle implementations receive project
        /// messages; DocumentContext stays null until a project is post-activated.
        /// </summary>
        internal ImageObservationCoordinator()
        {
            this.forwardIntersections = new EntityDictionary<IImageGroup, RefCountDisposable<ForwardIntersectionContext>>();

            ((IServiceLocator) Alrinor.Sprout.Core.Modularity.ServiceProvider.Current).GetExport<IEventAggregator>().Value.Subscribe(this);
            this.documentContextManager = ((IServiceLocator) Alrinor.Sprout.Core.Modularity.ServiceProvider.Current).GetExport<IDocumentContextManager>().Value;
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler ImageGroupChanged = delegate { };

        public event EventHandler ImageGroupViewModelUpdated = delegate { };

        public event EventHandler EditModeChanged = delegate { };

        public event EventHandler<ImagePointPickedEventArgs> ImagePointPicked = delegate { };

        public event EventHandler<ImagePointRemovedEventArgs> ImagePointRemoved = delegate { };

        public IImageGroup ActiveImageGroup
        {
            get { return this.activeImageGroup; }
            set
            {
                // Interface types compare by reference here, so assigning the same instance again
                // raises no ImageGroupChanged.
                if (this.activeImageGroup == value)
                    return;

                this.activeImageGroup = value;
                this.ImageGroupChanged(this, EventArgs.Empty);
            }
        }

        public IImageGroup ActiveImageGroupViewModel { get; set; }

        public IStereoPair ActiveStereoPair { get; set; }

        public IDocumentContext DocumentContext { get; private set; }

        public ImageIntersectionMode ImageIntersectionMode { get; set; }

        public bool IsEditMode
        {
            get { return this.isEditMode; }
            set
            {
                // Only a real change of value raises EditModeChanged.
                if (this.isEditMode == value)
                    return;

                this.isEditMode = value;
                this.EditModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Cancels pending preparation for the group's context if one exists; a group without a
        /// context is silently ignored, while a null group throws.
        /// </summary>
        public void CancelPrepare(IImageGroup imageGroup)
        {
            if (imageGroup == null)
                throw new ArgumentNullException("imageGroup");

            lock (this.forwardIntersections)
            {
                RefCountDisposable<ForwardIntersectionContext> forwardIntersectionContext;

                if (this.forwardIntersections.TryGetValue(imageGroup, out forwardIntersectionContext))
                    forwardIntersectionContext.Value.CancelPrepare();
            }
        }

        /// <summary>
        /// Each call adds a reference to the group's shared context, so it should be matched by
        /// ReleaseForwardIntersection or ReleaseRemotePoint.
        /// </summary>
        public ForwardIntersection GetForwardIntersection(IImageGroup imageGroup)
        {
            return this.GetForwardIntersectionContext(imageGroup).ForwardIntersection;
        }

        /// <summary>
        /// Uses the same context and reference count as GetForwardIntersection; either release
        /// method drops a reference on it.
        /// </summary>
        public RemotePoint GetRemotePoint(IImageGroup imageGroup)
        {
            return this.GetForwardIntersectionContext(imageGroup).RemotePoint;
        }

        public void NotifyViewModelUpdated()
        {
            this.ImageGroupViewModelUpdated(this, EventArgs.Empty);
        }

        public void PickImagePoint(ImagePointPickedEventArgs eventArgs)
        {
            if (eventArgs == null)
                throw new ArgumentNullException("eventArgs");

            this.ImagePointPicked(this, eventArgs);
        }

        /// <summary>
        /// Replaces the context's ForwardIntersection with one built from current settings; no
        /// context is created if the group has none.
        /// </summary>
        public void RefreshForwardIntersection(IImageGroup imageGroup)
        {
            lock (this.forwardIntersections)
            {
                RefCountDisposable<ForwardIntersectionContext> forwardIntersectionContext;

                if (this.forwardIntersections.TryGetValue(imageGroup, out forwardIntersectionContext))
                    forwardIntersectionContext.Value.RefreshForwardIntersection();
            }
        }

        public void RefreshRemotePoint(IImageGroup imageGroup)
        {
            lock (this.forwardIntersections)
            {
                RefCountDisposable<ForwardIntersectionContext> forwardIntersectionContext;

                if (this.forwardIntersections.TryGetValue(imageGroup, out forwardIntersectionContext))
                    forwardIntersectionContext.Value.RefreshRemotePoint();
            }
        }

        public void RemoveImagePoint(ImagePointRemovedEventArgs eventArgs)
        {
            if (eventArgs == null)
                throw new ArgumentNullException("eventArgs");

            this.ImagePointRemoved(this, eventArgs);
        }

        /// <summary>
        /// Both release methods act on the same per-group entry, since one context holds the
        /// forward intersection and the remote point together.
        /// </summary>
        public void ReleaseForwardIntersection(IImageGroup imageGroup)
        {
            this.Release(imageGroup);            
        }

        public void ReleaseRemotePoint(IImageGroup imageGroup)
        {
            this.Release(imageGroup);            
        }

        /// <summary>
        /// Contexts are disposed before the document context is cleared, so none outlive the
        /// project they were built for.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            this.ClearForwardIntersections();
            this.DocumentContext = null;
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // Existing contexts were built with the previous project's document context, so they
            // are dropped first; contexts created afterwards capture the new one in GetOrAdd.
            this.ClearForwardIntersections();
            this.DocumentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);
        }

        /// <summary>
        /// Disposes every context regardless of its reference count, so references still held by
        /// callers point at disposed objects; the dictionary is emptied under the same lock.
        /// </summary>
        private void ClearForwardIntersections()
        {
            lock (this.forwardIntersections)
            {
                foreach (var forwardIntersectionAndMap in this.forwardIntersections.Values)
                    forwardIntersectionAndMap.Value.Dispose();

                this.forwardIntersections.Clear();
            }
        }

        private ForwardIntersectionContext GetForwardIntersectionContext(IImageGroup imageGroup)
        {
            if (imageGroup == null)
                throw new ArgumentNullException("imageGroup");

            lock (this.forwardIntersections)
            {
                // The factory runs only for a group with no entry and captures the DocumentContext
                // current at that moment; the wrapper gets 0 as its count argument and AddRef
                // follows at once for this caller.
                RefCountDisposable<ForwardIntersectionContext> forwardIntersection =
                    this.forwardIntersections.GetOrAdd(
                        imageGroup, k => new RefCountDisposable<ForwardIntersectionContext>(new ForwardIntersectionContext(this.DocumentContext, k), 0));

                forwardIntersection.AddRef();

                return forwardIntersection.Value;
            }
        }

        /// <summary>
        /// Null and unknown groups are ignored. The entry is removed only when Release returns
        /// true; otherwise the context stays in the dictionary for its other holders.
        /// </summary>
        private void Release(IImageGroup imageGroup)
        {
            if (imageGroup == null)
                return;

            lock (this.forwardIntersections)
            {
                RefCountDisposable<ForwardIntersectionContext> forwardIntersection;

                if (!this.forwardIntersections.TryGetValue(imageGroup, out forwardIntersection))
                    return;

                if (!forwardIntersection.Release())
                    return;

                this.forwardIntersections.Remove(imageGroup);
            }
        }

        private sealed partial class ForwardIntersectionContext : IDisposable
        {
            /// <summary>
            /// These fields are typed as object and cast back to their real types where they are
            /// used.
            /// </summary>
            private readonly object documentContext;
            private readonly object imageGroup;
            private readonly object prepareForwardIntersectionTask;
            private readonly object prepareRemotePointTask;
            private readonly object tokenSource;
            private ForwardIntersection forwardIntersection;
            private RemotePoint remotePoint;

            public ForwardIntersection ForwardIntersection
            {
                get { return this.forwardIntersection; }
                private set { this.forwardIntersection = value; }
            }

            public RemotePoint RemotePoint
            {
                get { return this.remotePoint; }
                private set { this.remotePoint = value; }
            }

            public void CancelPrepare()
            {
                // The as cast lets a missing token source end the call quietly instead of
                // throwing.
                CancellationTokenSource tokenSource = this.tokenSource as CancellationTokenSource;

                if (tokenSource == null)
                    return;

                tokenSource.Cancel();
            }

            public void Dispose()
            {
                // Running tasks are cancelled and awaited before anything is disposed, so no
                // Prepare call keeps using the objects disposed below; exceptions from the wait,
                // such as those of cancelled tasks, are swallowed.
                Task[] tasks = { (Task) this.prepareForwardIntersectionTask, (Task) this.prepareRemotePointTask };

                if (tasks.Any(t => t != null && !t.IsCompleted))
                {
                    ((CancellationTokenSource) this.tokenSource).Cancel();

                    try
                    {
                        Task.WaitAll(tasks.WhereNotNull().ToArray());
                    }
                    catch
                    {
                    }
                }

                ((Task) this.prepareForwardIntersectionTask).Dispose();
                ((Task) this.prepareRemotePointTask).Dispose();
                ((CancellationTokenSource) this.tokenSource).Dispose();

                // The intersection objects are disposed last, after the tasks that used them have
                // finished.
                this.ForwardIntersection.Dispose();
                this.RemotePoint.Dispose();
            }

            public void RefreshForwardIntersection()
            {
                double maxAccuracy3D;
                // MaxAccuracy3D comes from the current imaging settings, or from the defaults when
                // no current settings exist.
                ISettingGovernor<ImagingSettings> imagingSettings = ((IDocumentContext) this.documentContext).ImagingSettings;
                ImagingSettings imagingSettingsCurrent = imagingSettings.Current;

                if (imagingSettingsCurrent == null)
                    maxAccuracy3D = imagingSettings.Default.MaxAccuracy3D;
                else
                    maxAccuracy3D = imagingSettingsCurrent.MaxAccuracy3D;

                // The transformation set provider is wrapped in a Lazy, so the perspective is read
                // when the intersection first needs it rather than now.
                this.ForwardIntersection = new ForwardIntersection(new Lazy<ITransformationSetProvider>(() => ((IPerspective) ((IDocumentContext) this.documentContext).Perspective).TransformationSetProvider), maxAccuracy3D);
            }

            public void RefreshRemotePoint()
            {
                ISettingGovernor<ImagingSettings> imagingSettings = ((IDocumentContext) this.documentContext).ImagingSettings;
                ImagingSettings imagingSettingsCurrent = imagingSettings.Current;
                double maxAccuracy3D;
                RemotePointCalculationMode mode;

                if (imagingSettingsCurrent == null)
                    maxAccuracy3D = imagingSettings.Default.MaxAccuracy3D;
                else
                    maxAccuracy3D = imagingSettingsCurrent.MaxAccuracy3D;

                // The calculation mode carries over from the previous remote point; the first
                // time, with no remote point yet, RefinedGeometric is used.
                RemotePoint remotePoint = this.RemotePoint;

                if (remotePoint == null)
                    mode = RemotePointCalculationMode.RefinedGeometric;
                else
                    mode = remotePoint.CalculationMode;

                // The catalog is read at once, while the transformation set provider is resolved
                // lazily on first use.
                this.RemotePoint = new RemotePoint((ICatalogOperationUnitProvider) ((IDocumentContext) this.documentContext).Perspective.Catalog, new Lazy<ITransformationSetProvider>(() => (ITransformationSetProvider) ((IDocumentContext) this.documentContext).Perspective.TransformationSetProvider), maxAccuracy3D, mode);
            }

            /// <summary>
            /// Prepares for the stored image group with the shared token, so CancelPrepare and
            /// Dispose can stop the work.
            /// </summary>
            private void PrepareForwardIntersection()
            {
                this.ForwardIntersection.Prepare((IImageGroup) this.imageGroup, ((CancellationTokenSource) this.tokenSource).Token);
            }

            private void PrepareRemotePoint()
            {
                this.RemotePoint.Prepare((IImageGroup) this.imageGroup, ((CancellationTokenSource) this.tokenSource).Token);
            }
        }
    }
}
