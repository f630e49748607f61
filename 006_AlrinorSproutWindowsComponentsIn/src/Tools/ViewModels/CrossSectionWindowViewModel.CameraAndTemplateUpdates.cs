using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;


namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// view model to support cross section SECTION
    /// </summary>
    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        /// <summary>
        /// Fits the camera to the shape bounds, then uses a perspective view in the connections
        /// editor and an orthographic view otherwise. Does nothing until a control host exists.
        /// </summary>
        private void SetDefaultCamera()
        {
            // Listeners to ControlHost are told before ShapesLoaded is hooked, so a binding sees
            // the new host before its shapes load.
            if (ControlHost == null)
                return;

#if OTHER_DOMAIN_VERSION
            ControlHost.Camera.Reset(ControlHost.ShapeManager.Bounds.Extent);
#endif

            // Reset runs first so the look vector length used below is the fitted viewing
            // distance.
            if (showPointConnectionsEditor)
            {
                if (ControlHost.Camera.ProjectionType != ProjectionType.Perspective)
                    ControlHost.Camera = new PerspectiveCamera(ControlHost.Camera);

                // The camera is moved by a fixed unit direction scaled to the previous look
                // distance, so the tilted view stays at a distance that matches the model extent.
                // The new look vector is fixed and does not depend on that distance.
                var lookVector = ControlHost.Camera.LookVector;
                var n = lookVector.Length();
                var direction = new Vector3D(0, 0.8741573, -0.485643);
#if OTHER_DOMAIN_VERSION
                ControlHost.Camera.LookVector = new Vector3D(0, -1.0636977789827007, 0);
                ControlHost.Camera.SetTranslation(ControlHost.Camera.Position + direction * n);
                ControlHost.Camera.UpVector = Vector3D.UnitZ;
#endif
            }
            else if (ControlHost.Camera.ProjectionType != ProjectionType.Orthographic)
            {
                ControlHost.Camera = new OrthographicCamera(ControlHost.Camera);
            }

#if OTHER_DOMAIN_VERSION
            ControlHost.UpdateCamera();
#endif
        }

        /// <summary>
        /// Finds the cross section after the given node, sets default point connections between
        /// that one and the one after it, and adds its components. A null node clears
        /// NextCrossSection.
        /// </summary>
        private void SetNextCrossSection(NodeViewModel<CrossSectionGridViewModel> nodeViewModel)
        {
            // Sibling nodes are sorted so that GetNextCrossSection can step by DistanceAlong.
            var sortedNodeViewModels = ((NodeViewModel)NodeViewModel).Children.ChildrenView.GetItemsSorted().ToList();
            NextCrossSection = (object)nodeViewModel == null ? null : GetNextCrossSection(sortedNodeViewModels, nodeViewModel.Value.DistanceAlong);
            // The camera is reset after every call, whether or not the host changed.
            if (NextCrossSection != null)
            {
                // The selected road element name is captured before components are added, so the
                // same element can be reselected by name afterwards.
                string roadElementName = SelectedRoadElementName;
                // The section after the next one may not exist; the null-conditional chain then
                // passes null as the second section.
                crossSectionConstructionPointConnector.SetDefaultCrossSectionPointConnections(NextCrossSection.Value.CrossSection,
                                                                                              GetNextCrossSection(sortedNodeViewModels,
                                                                                                                  NextCrossSection
                                                                                                                      .Value.DistanceAlong)
                                                                                                  ?.Value?.CrossSection);
                AddOrUpdateCrossSectionComponents(NextCrossSection, CreatePointAlongCurve(NextCrossSection.Value.CrossSection));

                // Reselection only happens in detail view when there is no current cross section.
                // An unknown name falls back to index 0.
                if (ShowDetail && (object)currentCrossSection == null)
                {
                    int selectedIndex;
                    SelectedIndex = TryGetIndexRoadElementByName(roadElementName, out selectedIndex)
                        ? selectedIndex
                        : 0;
                }
            }

            // Raised even when NextCrossSection stays null, so bindings clear.
            NotifyOfPropertyChange(nameof(NextCrossSection));
        }

        /// <summary>
        /// Returns the position among the current node's children whose component name matches. A
        /// null or empty name, or no match, gives false with index 0. Children that are not
        /// component grid view models are skipped.
        /// </summary>
        private bool TryGetIndexRoadElementByName(string currentRoadElementName, out int selectedIndex)
        {
            if (string.IsNullOrEmpty(currentRoadElementName))
            {
                selectedIndex = 0;
                return false;
            }

            int index = 0;
            while (index < currentCrossSectionNodeViewModel.Children.Count())
            {
                CrossSectionComponentGridViewModel vm = currentCrossSectionNodeViewModel.Children.ElementAt(index)?.ValueViewModel as CrossSectionComponentGridViewModel;
                if (currentRoadElementName == (vm != null ? vm.Name : null))
                {
                    selectedIndex = index;
                    return true;
                }

                ++index;
            }

            selectedIndex = 0;
            return false;
        }


        private void UpdateControlHost()
        {
            if (showPointConnectionsEditor)
            {
                if (!isConnectionsControlHost || ControlHost == null)
                {
                    if (ControlHost != null)
                    {
                        ((FrameworkElement)ControlHost.EventSource).SizeChanged -= OnSizeChanged;
                        ((IDisposable)ControlHost).Dispose();
                    }

                    connectionViewModeHandler = new CrossSectionConnectionViewModeHandler(this, () => ControlHost);
                    var handler = new GraphicalViewModeManager(connectionViewModeHandler);
#if OTHER_DOMAIN_VERSION
                    connectionAdapter = new CrossSectionConnectionAdapter(crossSectionConstructionPointConnector);
                    ControlHost = ((IGraphicsControlFactory)InfrastructureManagerContext.GraphicsControlFactory)
                        .Create(this.InfrastructureManagerContext.ProjectDocumentContext, () => new IEntity[] { road.Entity() }, handler,
                                s => new CrossSectionConnectionsStyledShapeFactory(s.Context, () => new XnaDrawTransformation(),
                                                                                  () => { return currentCrossSection; },
                                                                                  () => { return NextCrossSection?.Value.CrossSection; },
                                                                                  () => { return SelectedRoadElementName; },
                                                                                  connectionAdapter));
#endif
                    ((ShapeManagerContext)(((ShapeManager)ControlHost.ShapeManager)).Context).SwapXY = false;
                    NotifyOfPropertyChange(nameof(ControlHost));
                    ControlHost.ShapeManager.ShapesLoaded += OnConnectionsEditorShapesLoaded;
                    ((FrameworkElement)ControlHost.EventSource).SizeChanged += OnSizeChanged;
                    isConnectionsControlHost = true;
                }
            }
            else if (isConnectionsControlHost || ControlHost == null)
            {
                if (ControlHost != null)
                {
                    ((FrameworkElement)ControlHost.EventSource).SizeChanged -= OnSizeChanged;
                    ((ShapeManager)ControlHost.ShapeManager).ShapesLoaded -= OnConnectionsEditorShapesLoaded;
                    ((IDisposable)ControlHost).Dispose();
                }

                connectionAdapter = null;
                connectionViewModeHandler = null;
                var handler = new GraphicalViewModeManager(new CrossSectionViewModeHandler(this,
                                                                                           () => ControlHost));
#if OTHER_DOMAIN_VERSION
                ControlHost = ((IGraphicsControlFactory)InfrastructureManagerContext.GraphicsControlFactory)
                    .Create(this.InfrastructureManagerContext.ProjectDocumentContext, () => new IEntity[] { road.Entity() },
                            handler,
                            s => new CrossSectionStyledShapeFactory(((ShapeManagerContext)(((ShapeManager)ControlHost.ShapeManager)).Context)));
#endif
                ((ShapeManagerContext)(((ShapeManager)ControlHost.ShapeManager)).Context).SwapXY = false;
                NotifyOfPropertyChange(nameof(ControlHost));
                ((FrameworkElement)ControlHost.EventSource).SizeChanged += OnSizeChanged;
                isConnectionsControlHost = false;
            }

            SetDefaultCamera();
        }

        private void UpdateCrossSectionTemplates(IDocumentContext documentContext)
        {
            // The appender wraps the bound collection so clearing and refilling happen inside the
            // using block.
            using (BindableCollectionAppender<ICrossSectionTemplate> crossSectionTemplatesAppender = new BindableCollectionAppender<ICrossSectionTemplate>(CrossSectionTemplates))
            {
                crossSectionTemplatesAppender.Clear();

                // The list stays empty when there is no query cache or when the primitive
                // perspective is active. Otherwise it holds only assignable templates, ordered by
                // name.
#if OTHER_DOMAIN_VERSION
                if (documentContext?.QueryCache != null && !documentContext.Perspective.Equals(AlrinorPerspective.InfrastructurePrimitive))
                    crossSectionTemplatesAppender.AddRange(documentContext.QueryCache.CrossSectionTemplates.Where(crossSectionMediator.IsAssignableCrossSectionTemplate)
                                                                          .OrderBy(gp => gp.Name));
#endif
            }

            NotifyOfPropertyChange(nameof(CrossSectionTemplates));
        }

        /// <summary>
        /// Merges changes into the existing templates. Modified ones are removed before re-adding
        /// so the newer instance takes the place of the stale one. Removals are applied before
        /// additions, so an item that appears in both lists stays.
        /// </summary>
        private void UpdateCrossSectionTemplates(IEnumerable<CrossSectionTemplate> newCrossSectionTemplates, IEnumerable<CrossSectionTemplate> modifiedCrossSectionTemplates,
                                                 IEnumerable<CrossSectionTemplate> removedCrossSectionTemplates)
        {
            // The set is copied before Clear, because clearing empties the collection it was read
            // from.
            var all = new EntitySet<ICrossSectionTemplate>(CrossSectionTemplates);
            using (BindableCollectionAppender<ICrossSectionTemplate> crossSectionTemplatesAppender = new BindableCollectionAppender<ICrossSectionTemplate>(CrossSectionTemplates))
            {
                crossSectionTemplatesAppender.Clear();
                all.RemoveRange(modifiedCrossSectionTemplates);
                all.RemoveRange(removedCrossSectionTemplates);
                all.AddRange(newCrossSectionTemplates);
                all.AddRange(modifiedCrossSectionTemplates);
                // The assignability filter and name order are applied again to the merged set, as
                // on the full reload.
                crossSectionTemplatesAppender.AddRange(all.Where(crossSectionMediator.IsAssignableCrossSectionTemplate)
                                                          .OrderBy(gp => gp.Name));
            }

            NotifyOfPropertyChange(nameof(CrossSectionTemplates));
        }

        /// <summary>
        /// Unlike IsLocatedAlongAlignment, this accepts null and returns false for it. Both compare
        /// by reference to alignment.
        /// </summary>
        private bool CrossSectionIsOnAlignment(ICrossSection c) => c != null && c.LocatedAlong == (object)alignment;

        private bool IsLocatedAlongAlignment(ICrossSection cs) => cs.LocatedAlong == (object)alignment;
        private bool IsCurrentCrossSection(NodeViewModel<CrossSectionGridViewModel> n) => IdentityComparer.Instance.Equals(n.Value.CrossSection, currentCrossSection);
        private bool IsCurrentCrossSectionNode(NodeViewModel<CrossSectionGridViewModel> n) => IdentityComparer.Instance.Equals(n.Value.CrossSection, currentCrossSection);
        private PointAlongCurve GetpointAlongCurve() => CreatePointAlongCurve(currentCrossSection);
        private void UpdateDistanceAlongFromDocumentContext() { DistanceAlong = this.InfrastructureManagerContext.PositionOnBar; }
        private PointAlongCurve GetPointAlongCurve() => CreatePointAlongCurve(currentCrossSection);
    }
}
