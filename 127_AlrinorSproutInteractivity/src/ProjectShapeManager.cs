/*
 * Keeps the shape manager's project context in step with the active workspace project by handling
 * event-aggregator messages. Activation and refresh rebuild the context and the styled shape
 * factory, deactivation saves settings and empties the context, model changes and clears go to the
 * base class, and visibility changes run on a worker thread. The initial entity set is read from
 * the project's query cache, and selection changes draw highlight rectangles at the positions of
 * the selected items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class ProjectShapeManager : ShapeManager,
        IHandle<ModelChangedEventArgs>,
        IHandle<ModelClearingEventArgs>,
        IHandle<VisibleEntitiesChangedEventArgs>,
        IHandle<ProjectActivatingEventArgs>,
        IHandle<ProjectDeactivatingEventArgs>,
        IHandle<ProjectRefreshedEventArgs>
    {
        /// <summary>
        ///   Prevents external instance creation.
        /// </summary>
        internal ProjectShapeManager()
        {
            // Assigned as a method group, so it reads whichever Context is current each time it is
            // invoked, not the one set below.
            InitialEntitySet = GetInitialEntities;

            var session = SessionManager.Instance.ActiveSession;

            var projectPerspective = session == null
                ? null
                : session.ProjectManager.ActiveProject;

            // With no active session or project, Context is not assigned here and is first set
            // when a project activation message arrives.
            if (projectPerspective == null)
            {
                return;
            }

            Context = ShapeManagerContext.FromProject(projectPerspective);
        }

        #region Interface IHandle

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            UpdateModelChanged(message);
        }

        void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs message)
        {
            // Shapes are cleared before the event fires, so listeners already see the emptied set.
            Clear();
            FireShapesCleared();
        }

        void IHandle<ProjectActivatingEventArgs>.Handle(ProjectActivatingEventArgs message)
        {
            Context = ShapeManagerContext.FromProject(message.Project);
            // The lambda runs only on the factory's first use, so it captures Context as it is
            // then, and the nested delegate reads DrawTransformation on every call rather than
            // copying it once.
            StyledShapeFactory = new Lazy<StyledShapeFactory>(() => new StyledShapeFactory(Context, () => DrawTransformation));
            // Hidden entities are cleared before settings load, so the previous project's hidden
            // set does not carry over into the new one.
            ClearHiddenEntities();
            LoadSettings();
        }

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // Settings are saved while Context still refers to the departing project; resetting it
            // first would save against the empty context.
            SaveSettings();
            Context = ShapeManagerContext.Empty;
        }

        void IHandle<ProjectRefreshedEventArgs>.Handle(ProjectRefreshedEventArgs message)
        {
            // Unlike activation, a refresh keeps the hidden entities and does not reload settings.
            Context = ShapeManagerContext.FromProject(message.Project);
            StyledShapeFactory = new Lazy<StyledShapeFactory>(() => new StyledShapeFactory(Context, () => DrawTransformation));
        }

        /// <summary>
        /// As an async void handler, exceptions from the awaited task are raised on the caller's
        /// synchronization context and cannot be awaited by the sender.
        /// </summary>
        async void IHandle<VisibleEntitiesChangedEventArgs>.Handle(VisibleEntitiesChangedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // Both entity sequences are enumerated inside the worker task, so the heavy visibility
            // update stays off the calling thread.
            await Task.Run(() =>
                UpdateVisibility(message.ShownEntities.ToList(), message.HiddenEntities.ToList()));
        }
        #endregion

        private IEnumerable<IEntity> GetInitialEntities()
        {
            return
                Context.QueryCache.Features
                    .Concat<IEntity>(Context.QueryCache.TechnicalPoints)
                    .Concat(Context.QueryCache.Measurements)
                    .Concat(Context.QueryCache.Layers)
                    .Concat(Context.QueryCache.GNSSChains)
                    .Concat(Context.QueryCache.IfcModels)
                    .Concat(Context.QueryCache.FacilityParts)
                    .Concat(Context.QueryCache.CameraPoseImages)
                    .Concat(Context.QueryCache.Panoramas.Select(p => p.Image).OfType<IEntity>())
                    .Concat(Context.QueryCache.Applications);
        }

        protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(sender, e);

            // Earlier highlights are removed on every selection change, even when the new
            // selection yields no positions.
            ClearVirtualOverlayShapes();

            var predefinedLayer = Context.PredefinedLayers.Highlighting;

            var highlightLayerFillColor = predefinedLayer.Style.StrokeBrush();

            var highlightLayerPen = new Pen(highlightLayerFillColor, 2.0);
            // Frozen so the pen can be used by the overlay work started on another thread below.
            highlightLayerPen.Freeze();

            var overlayShapes = new System.Collections.Generic.List<OverlayShape>();

            foreach (var item in e.SelectedItems)
            {
                IPoint3 position = null;

                var objectType = item.ObjectProvider == null ? null : item.ObjectProvider.ObjectType;

                // If the provider is missing, objectType is null and IsAssignableFrom returns
                // false, so the item falls through to the other checks.
                if (typeof(ITechnicalPoint).IsAssignableFrom(objectType))
                {
                    var technicalPoint = (ITechnicalPoint)item.ObjectProvider.GetObject(Context.DocumentContext.Resolver);

                    // Hidden technical points get no highlight.
                    if (!IsTechnicalPointVisible(technicalPoint))
                    {
                        continue;
                    }

                    // The first Position shape drawn for the point is used; if there is none,
                    // position stays null and no rectangle is added.
                    position = GetShapes((Identifyable)technicalPoint).OfType<Position>().FirstOrDefault();
                }
                else if (item.SelectionExtension is IPoint3)
                {
                    position = (IPoint3)item.SelectionExtension;
                }
                else if (typeof(IImage).IsAssignableFrom(objectType))
                {
                    var image = (IImage)item.ObjectProvider.GetObject(Context.DocumentContext.Resolver);

                    var imagePosition = image.CameraPosePosition();

                    if (imagePosition != null)
                    {
                        var groupable = image.SetupTechnicalPoint();

                        var dataSource = groupable == null ? null : groupable.DataSource;

                        // Positions already in the local grid are used as they are. Others are
                        // converted with the data source of the image's setup point, which is null
                        // when there is no setup point.
                        if (imagePosition.IsLocalGrid())
                        {
                            position = imagePosition;
                        }
                        else
                        {
                            position = (IPoint3)
                                Context.TransformationSetProvider.Convert(dataSource, imagePosition)
                                    .LocalGridPosition;
                        }
                    }
                }

                if (position != null)
                {
                    // Draws a 10 by 10 rectangle on the highlighting layer at the point.
                    overlayShapes.Add(new OverlayRectangle(10, 10, position, predefinedLayer, highlightLayerPen));
                }
            }

            if (overlayShapes.Count > 0)
            {
                // Runs without being awaited, and failures are logged rather than rethrown.
                Task.Factory.StartNew(() => ShowVirtualOverlayShapes(overlayShapes)).ContinueWithErrorLogging();
            }
        }
    }
}
