using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.DocumentContext;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        private sealed partial class CrossSectionConnectionViewModeHandler : InfrastructureViewModeHandler
        {
            public override void PickItem(IIntersectionResult item,
                Ray3 worldRay, Vector3D worldPos)
            {
                // While a link is in progress every pick is routed to the second-point step, so
                // normal selection is suspended until the link completes or is cancelled.
                if (isLinking)
                {
                    PickItemToLink(item);
                    return;
                }
                var selManager = Context.ProjectDocumentContext.SelectionManager;
                if (item == null)
                {
                    selManager.ClearSelection();
                    return;
                }
                // Connection lines drawn by the connections factory are not selectable; picking
                // one leaves the current selection unchanged rather than clearing it.
                if (item.Reference.Tag is CrossSectionConnectionsStyledShapeFactory.CrossSectionConnectionTag)
                {
                    return;
                }
                var road = ((CrossSectionWindowViewModel)crossSectionViewModel).road;
                if (road != null)
                {
                    // Components and construction points are wrapped in a provider rooted at the
                    // road, and they always replace the selection, so Ctrl-add applies only to the
                    // generic items below.
                    if (typeof(ICrossSectionComponent).IsAssignableFrom(item.Reference.LeafType))
                    {
                        var compPtr = ObjectProvider.Create<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionComponent>((Alrinor.Sprout.Dom.Infrastructure.Road.Road)road,
                            item.Reference as ObjectReference<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionComponent>);
                        selManager.Select(this, new SelectedItem(compPtr));
                        return;
                    }
                    if (typeof(ICrossSectionConstructionPoint).IsAssignableFrom(item.Reference.LeafType))
                    {
                        var compPtr = ObjectProvider.Create<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionConstructionPoint>((Alrinor.Sprout.Dom.Infrastructure.Road.Road)road,
                            item.Reference as ObjectReference<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionConstructionPoint>);
                        selManager.Select(this, new SelectedItem(compPtr));
                        return;
                    }
                }
                SelectedItem newSel;
                // Scan point hits carry the exact point in the extension, and point shapes carry
                // the shape itself, so the selection records which point was hit, not just the
                // owning object.
                var intr = item as IScanPointIntersectionResult;
                if (intr != null)
                {
                    newSel = new SelectedItem(item.Reference)
                    {
                        SelectionExtension = intr.Point
                    };
                }
                else if (item.Shape is IPoint3)
                {
                    newSel = new SelectedItem(item.Reference)
                    {
                        SelectionExtension = item.Shape
                    };
                }
                else
                {
                    newSel = new SelectedItem(item.Reference);
                }

                // With either Ctrl key held the new item is appended to the existing selection; a
                // duplicate pick is appended again, as nothing here filters it out.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) ||
                    Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    var selItems = selManager.SelectedItems;
                    selManager.Select(this, selItems.Concat(new[] { newSel }));
                }
                else
                {
                    selManager.Select(this, newSel);
                }
            }

            /// <summary>
            /// Starts linking only when the picked object is a construction point; any other
            /// argument leaves the handler unchanged.
            /// </summary>
            private void Link(object obj)
            {
                var item = obj as IIntersectionResult;
                if (item != null)
                {
                    if (typeof(ICrossSectionConstructionPoint).IsAssignableFrom(item.Reference.LeafType))
                    {
                        // The first point is stored before the flag is set, so a linking state
                        // never exists without a first reference.
                        firstPickReference = item.Reference;
                        isLinking = true;
                        ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.RefreshCursor();
                    }
                }
            }

            /// <summary>
            /// Assumes a link is in progress: firstPickReference is cast without a null check, and
            /// item must be non-null.
            /// </summary>
            private bool CanPickItemToLink(IIntersectionResult item)
            {
                if (typeof(ICrossSectionConstructionPoint).IsAssignableFrom(item.Reference.LeafType))
                {
                    return ((CrossSectionWindowViewModel)crossSectionViewModel).
                        connectionAdapter.CanAddConnection((IObjectReference)firstPickReference, item.Reference);
                }
                return false;
            }

            private void PickItemToLink(IIntersectionResult item)
            {
                // A null pick or a non-construction point is ignored and linking stays active, so
                // the user can keep picking until a valid second point or a cancel.
                if (item != null &&
                    typeof(ICrossSectionConstructionPoint).IsAssignableFrom(item.Reference.LeafType))
                {
                    ((CrossSectionWindowViewModel)crossSectionViewModel).
                        connectionAdapter.AddConnection((IObjectReference)firstPickReference, item.Reference);
                    ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.Reload(false);
                    // State is reset only after the connection is added and the view reloaded,
                    // ending the link in one step.
                    isLinking = false;
                    firstPickReference = null;
                    ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.RefreshCursor();
                }
            }

            /// <summary>
            /// Clears the preview line as well, since it is drawn only while a first point exists.
            /// </summary>
            private void CancelLinking(object obj)
            {
                isLinking = false;
                firstPickReference = null;
                ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.ShapeManager.ClearTemporaryShapes();
                ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.RefreshCursor();
            }

            /// <summary>
            /// Drops connection providers from the roots, so the lines drawn for connections are
            /// left out of the roots that are passed on.
            /// </summary>
            public override IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers)
            {
                foreach (var provider in providers)
                {
#if OTHER_DOMAIN_VERSION
                    if (provider.Tag is CrossSectionConnectionsStyledShapeFactory.CrossSectionConnectionTag)
                    {
                        continue;
                    }
#endif
                    yield return provider;
                }
            }

            private void OnReload(object o)
            {
                GraphicsHost.Invoke().Reload(true);
            }

            private void OnResetCamera(object o)
            {
                GraphicsHost.Invoke().ResetCamera();
                ((CrossSectionWindowViewModel)crossSectionViewModel).SetDefaultCamera();
            }

            public override void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults)
            {
                // The preview line is drawn only while a first point is held and the cursor has a
                // world position; otherwise any earlier preview is removed.
                if (worldPos.HasValue && firstPickReference != null)
                {
                    var first = styledShapeFactory.Value.GetConstructionPointDrawingPosition((IObjectReference)firstPickReference);
                    // If the first point has no drawing position, nothing is shown and any earlier
                    // preview is left as it is.
                    if (first != null)
                    {
                        ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.
                            ShapeManager.ShowTemporaryShapes(new List<IShape>()
							{
								new LineSegment(first, new Point3(worldPos.Value, DimensionKind.XYZ), DimensionKind.XYZ)
							});
                    }
                }
                else
                {
                    ((InfrastructureWindowViewModel)crossSectionViewModel).ControlHost.ShapeManager.ClearTemporaryShapes();
                }
            }

            private void LoadCursor()
            {
                var res = new SharedResourceDictionary();
#if OTHER_DOMAIN_VERSION
                res.Source = new Uri(LinkConstants.CURSORS_PATH);
#endif
                // The cursor is taken from a framework element in the shared dictionary, so the
                // resource under that key must be a FrameworkElement.
#if OTHER_DOMAIN_VERSION
                linkingCursor = ((FrameworkElement)res[LinkConstants.LINKING_CURSOR_KEY]).Cursor;
#endif
            }
        }
    }
}
