using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Media;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public partial class Trackball : IDisposable
    {
        private void FirePolygonSelection(Point point, bool append)
        {
            EventAggregator.PublishOnUIThread(new PolygonSelectionEventArgs(
                point,
                append,
                eventSource));
        }

        private void FireRectangularSelection()
        {
            EventAggregator.PublishOnUIThread(new RectangularSelectionEventArgs(eventSource));
        }

        private void FireRectangularSelection(Rect rect)
        {
            EventAggregator.PublishOnUIThread(new RectangularSelectionEventArgs(
                rect,
                eventSource));
        }

        private void FocusEventSource()
        {
            FrameworkElement element = eventSource;
            while (element != null)
            {
                // Walks up the logical parent chain until the first EngineView ancestor, or
                // eventSource itself, is found and focused. If there is none, nothing gets focus.
                if (element is Alrinor.Sprout.Windows.Controls.Xna.DxRenderTarget)
                {
                    ((Alrinor.Sprout.Windows.Controls.Xna.DxRenderTarget)element).Focus();
                    break;
                }
                element = element.Parent as FrameworkElement;
            }
        }

        private Frustum GetFrustum(Rect selectionRect)
        {
            // The corners are given in clockwise screen order, starting top-left, as the polygon
            // outline of the frustum.
            return GetFrustum(
                new List<Point>() { selectionRect.TopLeft, selectionRect.TopRight, selectionRect.BottomRight, selectionRect.BottomLeft }.Select(
                    point => new Vector2D(point.X, point.Y)).ToList());
        }

        private Vector2D GetPosition(MouseEventArgs e)
        {
            Point leftMouse = e.GetPosition(eventSource);
            return new Vector2D(leftMouse.X, leftMouse.Y);
        }

        private void HandleContextMenu(MouseEventArgs e)
        {
            Vector2D screenPos = GetPosition(e);
            // Two rays are built. r plus its tolerance drives the hit test, while the world ray
            // and world position go to picking and to the menu factories.
            Ray3 r = Camera.GetRay(screenPos, out var tolerance);
            Ray3 ray = Camera.GetWorldRay(screenPos, shapeManager);
            Vector3D pos = Camera.GetWorldPosition(screenPos, shapeManager);
            var transPos = new Vector3D(Camera.Position.X, Camera.Position.Y, Camera.Position.Z);
            // The camera position is mapped back through the reverse draw transformation so that
            // the Z passed to the hit test is in the same space as the shapes.
            shapeManager.ReverseDrawTransformation(ref transPos);

            // Invisible items and fuzzy lines and rings are hit, but mappings and fictive items
            // are not. The tolerance comes from the same screen ray that is used for the test.
            var intersections = shapeManager.GetIntersectedEntities(r, new SelectionOptions {Tolerance = tolerance, DefaultZ=transPos.Z, OnlyVisible = false
#if OTHER_DOMAIN_VERSION
                , IncludeMappings =false, IncludeFictive=false, AcceptFuzzyLines=true, AcceptFuzzyRings=true
#endif
                }).ToList();
            HashSet<IFace> selectedFaces = DocumentContext?.SelectionManager.SelectedItems.Select(selected => selected.Value).OfType<IFace>().ToHashSet();
            // Faces that are already selected are dropped from the hits, so the menu and pick only
            // offer other items. With no document context, selectedFaces is null and nothing is
            // removed.
            intersections.RemoveAll(intersection => selectedFaces?.Contains(intersection.Reference as IFace) ?? false);

            var handler = (IViewModeHandler)ViewModeManager.ActiveHandler;

            double dpi = 96.0;
            PresentationSource source = PresentationSource.FromVisual(eventSource);
            // Converts device-independent units to physical DPI: at 150% scaling M11 is 1.5, so
            // dpiX is 144. Without a presentation source the ?? falls back to 96, so no scaling is
            // applied.
            double dpiX = dpi * source?.CompositionTarget?.TransformToDevice.M11 ?? 96.0;
            double dpiY = dpi * source?.CompositionTarget?.TransformToDevice.M22 ?? 96.0;
            Point mousePoint = System.Windows.Application.Current.MainWindow.PointToScreen(e.GetPosition(System.Windows.Application.Current.MainWindow));

            rightMouseContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.AbsolutePoint;
            // AbsolutePoint offsets are in device-independent units while PointToScreen returns
            // physical pixels, so the screen point is scaled back by 96/dpi. At 144 DPI a screen X
            // of 1500 becomes an offset of 1000.
            rightMouseContextMenu.HorizontalOffset = mousePoint.X * 96.0 / dpiX;
            rightMouseContextMenu.VerticalOffset = mousePoint.Y * 96.0 / dpiY;

            // Each branch returns after either enabling or disabling the context menu, so a menu
            // from an earlier click never stays set up after a branch that handles the click
            // itself.
            ViewModeRightClickBehavior behaviorType = handler.RightClickBehavior;

            switch (behaviorType)
            {
                case ViewModeRightClickBehavior.Select:
                    {
                        DocumentContext.SelectionManager.Select(this, intersections.Select(intersection => new SelectedItem(intersection.Reference)));
                        DisableContextMenu();
                        return;
                    }
                case ViewModeRightClickBehavior.Pick:
                    {
                        PickItems(intersections, mousePoint, false, ray, pos);
                        DisableContextMenu();
                        return;
                    }
                case ViewModeRightClickBehavior.CustomAction:
                    {
                        handler.CustomRightClick(pos, intersections);
                        DisableContextMenu();
                        return;
                    }
                case ViewModeRightClickBehavior.CustomContextMenu:
                    {
                        var customItems = handler.GetCustomContextMenu(ray, intersections);
                        rightMouseContextMenu.ItemsSource = customItems.Children;
                        EnableContextMenu();
                        return;
                    }
                case ViewModeRightClickBehavior.DefaultContextMenu:
                    {
                        EntityContextMenuFactory factory;

                        factory = EntityContextMenuFactory.Create(DocumentContext, ray);
                        // Caps the number of entities the factory may list at 50.
                        factory.MaxItems(50);

                        // When an object reference is already selected, only hits that can be
                        // referenced are offered, so the menu stays in line with the current
                        // selection.
                        if (DocumentContext.SelectionManager.SelectedItems.Any(selected => selected.Value is IObjectReference))
                        {
                            factory.Add(intersections.Select(intersection => intersection.Reference)
#if OTHER_DOMAIN_VERSION
                                .Where(model => model.IsReferenceableObject())
#endif
                                );
                        }
                        else
                        {
                            factory.Add(intersections.Select(intersection => intersection.Reference));
                        }
                        // Linked entities are added before HasEntities is checked, so a hit that
                        // only brings linked entities still gets the entity menu.
                        factory.IncludeLinkedEntities();

                        // If nothing usable was hit, view actions are shown instead. The
                        // plate-centering item uses the first tie point among the hits, or null if
                        // there is none.
                        if (!factory.HasItems)
                        {
                            factory = factory.Add(new ContextMenuItemViewModel[] {
#if OTHER_DOMAIN_VERSION
                                ContextMenuItemFactory.NewGoToPointMenuItem(),
                                ContextMenuItemFactory.NewBackToOriginalPositionMenuItem(),
                                ContextMenuItemFactory.NewBackToOriginalViewDistanceMenuItem(),
                                ContextMenuItemFactory.NewRotateToHorizontalMenuItem(),
                                ContextMenuItemFactory.NewRotateToVerticalMenuItem(),
                                ContextMenuItemFactory.NewCenterToPlateMenuItem(DocumentContext, intersections.FirstOrDefault(intersection => intersection.Target.IsTiePoint())?.Target as IPoint3, null),
#endif
                                ContextMenuItemFactory.NewSeparatorMenuItem,
                                ContextMenuItemFactory.NewResetCameraMenuItem,
                                ContextMenuItemFactory.NewOrthometricProjectionMenuItem,
                                ContextMenuItemFactory.NewPerspectiveProjectionMenuItem });
                        }

                        factory.Build(rightMouseContextMenu);
                        EnableContextMenu();
                        return;
                    }
                default:
                    {
                        DisableContextMenu();
                        return;
                    }
            }
        }

        private void OnOrthometricProjection(object sender, ExecutedRoutedEventArgs e)
        {
            EventAggregator.PublishOnUIThread(new SetProjectionEventArgs(Projection.Orthometric));
        }

        private void OnPerspectiveProjection(object sender, ExecutedRoutedEventArgs e)
        {
            EventAggregator.PublishOnUIThread(new SetProjectionEventArgs(Projection.Perspective));
        }

        private void OnResetCamera(object sender, ExecutedRoutedEventArgs e)
        {
            EventAggregator.PublishOnUIThread(new ResetCameraEventArgs(Camera));
        }

        private void OnViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            // Deferred to the UI thread so the handler for the mode change finishes before the
            // selection reset and the visibility change are raised.
            Execute.DeferOnUIThread(() => {
                // append is false, so a new polygon selection is started at the mouse position
                // rather than added to.
                FirePolygonSelection(new Point(mousePosition.X, mousePosition.Y), false);
#if OTHER_DOMAIN_VERSION
                e.RaiseVisibilityChanged();
#endif
                });
        }

        private void PickItem(object obj)
        {
            // Anything that is not an IObjectProvider is ignored, and the menu is then left open.
            if (obj is IObjectProvider model)
            {
                // Uses the stored mousePosition, not the current cursor, so the pick matches the
                // point where the menu was opened.
                var ray = Camera.GetWorldRay(mousePosition, shapeManager);
                Vector3D pos = Camera.GetWorldPosition(mousePosition, shapeManager);

                ViewModeManager.ActiveHandler.PickItem(new IntersectionResult((IObjectReference)model.GetObjectReference()), ray, pos);

                CloseLeftMouseContextMenu();
            }
        }
    }
}
