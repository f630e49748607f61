using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using NLog;
using Telerik.Windows.Controls.Data.PropertyGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
    {
        private void ApplyStyleChangesToContours(IContour contour)
        {
            switch (contour.ContourKind)
            {
                case ContourKind.MajorContour:
                    ApplyMajorContourChanges(contour);
                    break;

                // Any kind other than Major, including values added later, is handled as a minor
                // contour.
                case ContourKind.MinorContour:
                default:
                    ApplyMinorContourChanges(contour);
                    break;
            }
        }

        private void CanDeleteActiveItem(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            var activeItem = featureViewModel as FeatureEntityViewModel;
            canExecuteRoutedEventArgs.CanExecute = false;
            // The first assignment is overwritten at once. Deleting needs a current point, a
            // library object with points to spare, and a writable document.
#if OTHER_DOMAIN_VERSION
            canExecuteRoutedEventArgs.CanExecute = (activeItem != null && activeItem.CurrentPoint != null)
                                                   && (CanRemovePoint(featureViewModel) && !IsDocumentReadOnly);
#endif
        }

        private bool CanRemovePoint(IFeatureViewModel entity)
        {
            // Non-library objects never allow removal, whatever their point count.
            if (!entity.IsLibraryObject())
            {
                return false;
            }

            if (entity is ILine || entity is IArea)
            {
                // Removal keeps the shape at or above its minimum; with a minimum of 2, a line
                // with 3 points may lose one, a line with 2 may not.
                return entity.NumberOfPoints > entity.MinNumberOfPoints;
            }

            return false;
        }

        private void DeleteActiveItem(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            var pointItem = featureViewModel as FeatureEntityViewModel;
            if (pointItem != null)
            {
                // The selected index is checked against the point list because no selection, or a
                // stale index after a list change, would be out of range.
                if (pointItem.SelectedPointIndex >= 0 && pointItem.SelectedPointIndex < pointItem.Points.Count)
                {
                    var indexedPoint = (IndexedPointViewModel)pointItem.Points[pointItem.SelectedPointIndex];
                    RemovePoint(indexedPoint.Point, pointItem.SelectedPointIndex);
                    // The snapshot is taken after the removal, so it records the state without the
                    // point.
#if OTHER_DOMAIN_VERSION
                    UndoRedoOperations.TakeSnapshot(model);
#endif
                }
            }
        }

        private void EnsureContourStyleCreated(IContour contour)
        {
            if (contour.Style != null)
            {
                return;
            }

            // Both kinds currently get the same style built from the project style.
            if (contour.ContourKind == ContourKind.MajorContour)
            {
#if OTHER_DOMAIN_VERSION
                contour.Style = new FeatureStyle(ActiveProject.Style);
#endif
            }
            else
            {
#if OTHER_DOMAIN_VERSION
                contour.Style = new FeatureStyle(ActiveProject.Style);
#endif
            }
        }

        /// <summary>
        /// Unlike the other Ensure methods, this one rejects a null contour explicitly.
        /// </summary>
        private void EnsureContourStylePickerCreated(IContour contour)
        {
            if (contour == null)
            {
                throw new ArgumentNullException("contour");
            }

            if (contour.StylePicker != null)
            {
                return;
            }

            contour.StylePicker = new FeatureStylePicker(FeatureStyleSource.GeometricEntityCollection);
        }

        private void EnsureStyleCreated()
        {
            if (featureViewModel.Style == null)
            {
                // The new style goes through TryBoxAdditional before assignment instead of being
                // stored directly.
                featureViewModel.Style = featureViewModel.TryBoxAdditional<IFeatureStyle>(new FeatureStyle());
            }
        }

        private void EnsureStylePickerCreated(FeatureStyleSource styleSource)
        {
            // An existing picker is kept, so a later call with another styleSource does not
            // replace it.
            if (featureViewModel.StylePicker != null)
            {
                return;
            }

            featureViewModel.StylePicker = featureViewModel.TryBoxAdditional<IFeatureStylePicker>(new FeatureStylePicker(styleSource));
        }

        private IEnumerable<PropertyDefinition> GetFeatureDetailProperties(IFeature entity)
        {
            var result = new List<PropertyDefinition>();
            var itemViewModel = entity as FeatureEntityViewModel;
            var line = entity as ILine;
            if (line != null)
            {
                if (!line.IsIndividualColored())
                {
                    result.AddRange(GetPropertyDefinitions("Line"));
                }

                result.Add(GetPropertyDefinition("Points"));

                result.Add(GetPropertyDefinition("Selected point"));

                result.AddRange(GetPropertyDefinitions("Point detail"));

                result.AddRange(GetPropertyDefinitions("Layout"));

                var curveGeometry = line.Shape as ICurve;
                if (curveGeometry != null && curveGeometry.IsClosed)
                {
                    result.AddRange(GetPropertyDefinitions("Area Style"));
                }

                result.AddRange(GetPropertyDefinitions("Color"));
                var pointNimgs = GetPropertyDefinitions("Position");

                // Indexing assumes the "Position" group returns at least two definitions; fewer
                // would throw here.
                pointEastingProperty = pointNimgs[0];
                pointNorthingProperty = pointNimgs[1];
                result.AddRange(pointNimgs);
                // Both height definitions are stored in fields as well as added, so each rebuild
                // replaces the fields with the instances now in the grid.
                geoidSeparationProperty = GetPropertyDefinition("Geoid Separation (NN)");
                ellipsoidalHeightProperty = GetPropertyDefinition("Ellipsoidal Height (N)");
                result.Add(ellipsoidalHeightProperty);
                result.Add(geoidSeparationProperty);

                if (itemViewModel != null)
                {
                    PreparePoints(itemViewModel);
                }
            }
            else if (entity is IArea)
            {
                if (!((IArea)entity).IsIndividualColored())
                {
                    result.AddRange(GetPropertyDefinitions("Area"));
                }

                result.Add(GetPropertyDefinition("Selected point"));

                result.AddRange(GetPropertyDefinitions("Point detail"));

                result.AddRange(GetPropertyDefinitions("Area Style"));

                result.AddRange(GetPropertyDefinitions("Surface Position"));

                result.AddRange(GetPropertyDefinitions("Color"));

                var pointNimgs = GetPropertyDefinitions("Position");

                // Same ordering rule as the line branch: the first entry is easting, the second is
                // northing.
                pointEastingProperty = pointNimgs[0];
                pointNorthingProperty = pointNimgs[1];
                result.AddRange(pointNimgs);
                geoidSeparationProperty = GetPropertyDefinition("Geoid Separation (NN)");
                ellipsoidalHeightProperty = GetPropertyDefinition("Ellipsoidal Height (N)");
                result.Add(ellipsoidalHeightProperty);
                result.Add(geoidSeparationProperty);

                if (itemViewModel != null)
                {
                    PreparePoints(itemViewModel);
                }
            }
            else
            {
                var surface = entity as ISurface;
                if (surface != null)
                {
                    if (!surface.IsIndividualColored())
                    {
                        result.AddRange(GetPropertyDefinitions("Surface"));
                        // Null when the "Surface" group has no definition named "ShadingColor";
                        // the visibility calls below receive that value as is.
                        surfaceShadingColorPropertyDefinition =
                            result.FirstOrDefault(pd => pd.Name.Equals("ShadingColor"));
                        // Shading color is hidden only when a color schema exists and its mode is
                        // not Image; with no schema it stays visible.
                        if ((surface.ColorSchema != null && surface.ColorSchema.ColorMode != SurfaceColorMode.Image))
                        {
                            PropertyViewModel.SetVisibility(surfaceShadingColorPropertyDefinition, false);
                        }
                        else
                        {
                            PropertyViewModel.SetVisibility(surfaceShadingColorPropertyDefinition, true);
                        }
                    }

                    result.AddRange(GetPropertyDefinitions("Surface Detail"));
                    // Template or KEDLA parameter groups apply only when the surface has scan
                    // points; other meshing methods add neither group.
                    if (surface.NumberOfScanPoints() > 0)
                    {
                        if (surface.MeshingMethod == MeshingMethod.Algorithm)
                        {
                            result.AddRange(GetPropertyDefinitions("Surface Template"));
                        }
                        else if (surface.MeshingMethod == MeshingMethod.WorkflowAlgorithm)
                        {
                            result.AddRange(GetPropertyDefinitions("KEDLA Parameters"));
                        }
                    }

                    // Contour groups are skipped for a null or empty contour collection; native
                    // contours get two groups, others get one.
                    if (surface.Contours != null && surface.Contours.Count > 0)
                    {
                        if (surface.HasNativeContours())
                        {
                            result.AddRange(GetPropertyDefinitions("Native Contours"));
                            result.AddRange(GetPropertyDefinitions("Surface Contour Style"));
                        }
                        else
                        {
                            result.AddRange(GetPropertyDefinitions("Enhanced Surface Contour"));
                        }
                    }

                    result.AddRange(GetPropertyDefinitions("Area Style"));
                    result.AddRange(GetPropertyDefinitions("Surface Position"));
                    if (surface.MvsProcessingResult != null)
                    {
                        result.Add(GetPropertyDefinition("Orthophoto"));

                        // Processing mode is offered only for a non-standard mode on an extended
                        // surface; a missing view model or extension hides it.
                        var extendedSurface = (itemViewModel?.Extended) as ExtendedSurface;
                        if (extendedSurface != null && extendedSurface.OrthophotoProcessingMode != ProcessingMode.Standard)
                        {
                            result.Add(GetPropertyDefinition("Orthophoto Processing Mode"));
                        }
                    }
                }
            }

            return result;
        }

        private void HighlightCurrentPoint()
        {
            // Overlays are cleared first so that only one point is highlighted, and none remains
            // when there is no current point.
            ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();
            var featureViewModelEntityViewModel = featureViewModel as FeatureEntityViewModel;
            if (featureViewModelEntityViewModel != null)
            {
#if OTHER_DOMAIN_VERSION
                var point = featureViewModelEntityViewModel.CurrentPoint?.LocalPosition;
#endif
#if OTHER_DOMAIN_VERSION
                if (point != null)
                {
                    // The project style is cast to a predefined layer; a style of another type
                    // throws here.
#if OTHER_DOMAIN_VERSION
                    var curLayer = (IPredefinedLayer)ActiveProject.Style;
#endif

                    // The highlight is a 10 by 10 rectangle at the point's local position, drawn
                    // with the layer's own style.
                    ProjectDisplayManager.ShapeManager.ShowVirtualOverlayShapes(new List<OverlayShape>
                    {
                        new OverlayRectangle(10, 10, point, curLayer, curLayer.Style)
                    });
                }
#endif
            }
        }
    }
}
