/*
 * Drives the lifecycle and view-mode duties of the web service feature info tool. On activation it
 * finds the project document context and registers itself as the handler for its graphical view
 * mode. It also picks the active geospatial service, creates the item collection and subscribes to
 * settings, session and shape events. The subscriptions are guarded by isSubscribing, so they
 * happen once per open/close cycle. Closing undoes them in turn, clears items and shapes and
 * cancels pending work, while project and settings events refresh the context and selected service
 * in between.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;


#pragma warning disable 1591
namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools {
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    public sealed partial class WebServiceFeatureInfoViewModel : Screen, IViewModeHandler, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>, IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs> {
        /// <summary>
        /// Empties the local shape lists, then the shape manager's overlays. With no ids, every
        /// virtual overlay shape is cleared; with ids, only those named are cleared. Temporary
        /// shapes in the shape manager are always cleared last.
        /// </summary>
        private void ClearTemporaryShapes(IEnumerable<string> overlayShapeIds = null) {
            temporaryShapes.Clear();
            overlayShapes.Clear();

            if (overlayShapeIds == null) {
                shapeManager.ClearVirtualOverlayShapes();
            } else {
                foreach (string id in overlayShapeIds) {
                    shapeManager.ClearVirtualOverlayShape(id);
                }
            }

            shapeManager.ClearTemporaryShapes();
        }

        /// <summary>
        /// Offers a single Clear entry with a null command and an empty array of child ids,
        /// whatever was hit at the ray.
        /// </summary>
        public NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems) {
            return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Labels.Clear, Resources.Labels.Clear, (System.Windows.Input.ICommand)null), new string[0]);
        }

#pragma warning disable 67

        /// <summary>
        /// The ray and world position are ignored; only the intersected item is passed on to
        /// PickedProc.
        /// </summary>
        public void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos) {
            PickedProc(item);
        }

        /// <summary>
        /// Item property-changed handlers are detached here, then the items are removed from the
        /// collection and the collection is refreshed.
        /// </summary>
        public void Remove(object arg) {
            ClearTemporaryShapes();

            if (WebFeatureInfoItemViewModels != null) {
                foreach (NodeViewModel<WebFeatureInfoItemViewModel> itemViewModel in WebFeatureInfoItemViewModels) {
                    // Each item's handler is detached before the collection is cleared, so removed
                    // items no longer call back into this view model.
                    itemViewModel.Value.PropertyChanged -= OnItemViewModelPropertyChanged;
                }

                WebFeatureInfoItemViewModels.Clear();
            }

            // The collection may still be null here, for example when a project deactivates before
            // the tool was ever activated.
            WebFeatureInfoItemViewModels?.Refresh();
            ImageSources?.Refresh();

            // The field is written directly, so the Refresh below is what tells the view that the
            // description is now empty.
            description = string.Empty;

            Refresh();
        }

        /// <summary>
        /// Roots pass through unchanged; this handler does not filter or replace providers.
        /// </summary>
        public IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers) {
            return providers;
        }

        /// <summary>
        /// Reset, Select and UpdatePreviewPickPosition are required by IViewModeHandler but do
        /// nothing for this tool.
        /// </summary>
        public void Reset() {
        }

        public void Select() {
        }

        public void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults) {
        }
#pragma warning restore 67

        /// <summary>
        /// A settings change may have switched which service is active, so the selection is worked
        /// out again.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>.Listen(object sender, ISettingsChangedEventArgs<ServiceSettings> message) {
            DetermineSelectedGeospatialService();
            Refresh();
        }

        /// <summary>
        /// The context and service are dropped before Remove, so the view never shows results tied
        /// to a project that is going away.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message) {
            DocumentContext = null;
            SelectedGeospatialService = null;

            Remove(this);

            Refresh();
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message) {
            // The new context is taken from the project named in the event rather than looked up
            // again.
            DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
            DetermineSelectedGeospatialService();
            Refresh();
        }

        protected override void OnActivate() {
            base.OnActivate();

            // The context is looked up again when it is missing, is not a project perspective, or
            // its perspective has been disposed.
            if (!(DocumentContext?.Perspective is ProjectPerspective projectPerspective) || projectPerspective.IsDisposed) {
                try {
                    if (DocumentContextManager.Value.TryGetProjectDocumentContext(out IDocumentContext documentContext)) {
                        DocumentContext = documentContext;
                    }
                } catch (ObjectDisposedException) {
                    // If the manager is already disposed, activation stops here, so no handler is
                    // registered and no events are subscribed.
                    Logger.Debug("GetProjectDocumentContext: ObjectDisposedException");

                    return;
                }
            }

            // Registration is skipped when a handler for this mode already exists, so repeated
            // activations do not add it twice.
            if (!((GraphicalViewModeManager) ProjectGraphicalViewModeManager.Instance).Handlers.ContainsKey(GraphicalViewMode.WebServiceFeatureInfo)) {
                ProjectGraphicalViewModeManager.Instance.RegisterHandler(this);
            }

            DetermineSelectedGeospatialService();

            // The collection is created once and kept across activations until a close sets it
            // back to null.
            if (WebFeatureInfoItemViewModels == null) {
                BindableCollection<NodeViewModel<WebFeatureInfoItemViewModel>> webFeatureInfoItemViewModels = new BindableCollection<NodeViewModel<WebFeatureInfoItemViewModel>>();
                webFeatureInfoItemViewModels.IsNotifying = false;
                webFeatureInfoItemViewModels.IsNotifying = false;

                WebFeatureInfoItemViewModels = webFeatureInfoItemViewModels;

                WebFeatureInfoItemViewModels.CollectionChanged += OnWebFeatureInfoItemsCollectionChanged;
            }

            // Once subscribed, later activations return here and do not add the event handlers a
            // second time.
            if (isSubscribing) {
                return;
            }

            IsSelecting = true;

            // This delivers ServiceSettings changes to the settings Listen handler above.
            serviceSettingsGovernor.EventAggregator.Subscribe(this);

            // Session project events and loaded shapes are listened to again, as a close releases them.
            SessionManager.Instance.ActiveSession?.EventAggregator.Subscribe(this);
            shapeManager.ShapesLoaded += OnShapesLoaded;

            // Shapes left over from an earlier activation are removed before new picks draw any.
            ClearTemporaryShapes();

            ((GraphicalViewModeManager) ProjectGraphicalViewModeManager.Instance).OnViewModeChanged += OnViewModeChanged;

            isSubscribing = true;
        }

        protected override void OnDeactivate(bool close) {
            // A deactivation that is not a close keeps every subscription and the collected items;
            // only a close tears them down.
            if (close) {
                Session session = SessionManager.Instance.ActiveSession as Session;

                if (session != null) {
                    session.EventAggregator.Unsubscribe(this);
                }

                serviceSettingsGovernor.EventAggregator.Unsubscribe(this);

                // After unregistering, the manager is put back to its default mode so the viewport
                // leaves this tool's mode.
                ProjectGraphicalViewModeManager.Instance.UnregisterHandler(this);

                ((GraphicalViewModeManager) ProjectGraphicalViewModeManager.Instance).SetDefaultMode();
                ((GraphicalViewModeManager) ProjectGraphicalViewModeManager.Instance).OnViewModeChanged -= OnViewModeChanged;

                shapeManager.ShapesLoaded -= OnShapesLoaded;

                if (WebFeatureInfoItemViewModels != null) {
                    // The handler is detached before Remove clears the items and the reference is
                    // dropped, so the next activation's new collection gets the only subscription.
                    WebFeatureInfoItemViewModels.CollectionChanged -= OnWebFeatureInfoItemsCollectionChanged;

                    Remove(this);

                    WebFeatureInfoItemViewModels = null;
                }

                if (cancellationTokenSource != null) {
                    // Pending work tied to the token is cancelled before the source is disposed,
                    // and the field is nulled so it is not disposed twice.
                    cancellationTokenSource.Cancel();
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                }

                // Resetting the flag lets the next OnActivate subscribe again.
                isSubscribing = false;
            }

            base.OnDeactivate(close);
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            // The active session can be null, in which case no session events are subscribed here.
            Session session = SessionManager.Instance.ActiveSession as Session;

            if (session != null) {
                session.EventAggregator.Subscribe(this);
            }
        }

        private static async Task<byte[]> GetImageData(object requestUri) {
            // requestUri must be a string; any other type throws InvalidCastException at the cast.
            using (HttpResponseMessage response = await new HttpClient().GetAsync((string) requestUri)) {
                // A non-success status throws HttpRequestException instead of returning an error
                // page as image data.
                response.EnsureSuccessStatusCode();

                Stream image = await response.Content.ReadAsStreamAsync();

                // The buffer is sized from the stream length, and one read is made to fill it.
                byte[] data = new byte[image.Length];

                await image.ReadAsync(data, 0, data.Length);

                return data;
            }
        }

        private void DetermineSelectedGeospatialService() {
            // A missing governor, missing settings or missing service list all lead to no
            // selection.
            List<IGeospatialServiceSettings> geospatialServices = serviceSettingsGovernor?.Current?.GeospatialServices;

            if (geospatialServices == null) {
                SelectedGeospatialService = null;

                return;
            }

            // The first active service wins. For example, with A inactive, B active and C active,
            // B is selected; if none are active, the result is null.
            SelectedGeospatialService = geospatialServices.FirstOrDefault(x => x.IsActive);
        }
    }
}
