using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
    {
        private string ValidateMaxFillTolerance()
        {
            // One validator covers both fill and cut; a negative value in either reports the same
            // error on this field.
            if (this.SelectedComparisonMapViewModel != null && this.MaxFillTolerance < 0.0)
            {
                return Resources.ToolTip_Field_Minus_Than_Null;
            }

            if (this.SelectedComparisonMapViewModel != null && this.MaxCutTolerance < 0.0)
            {
                return Resources.ToolTip_Field_Minus_Than_Null;
            }

            return string.Empty;
        }

        private string ValidateMeasuredStation()
        {
            if (string.IsNullOrEmpty(this.SelectedMeasuredFeatureId))
            {
                return Resources.ToolTip_Field_Must_Not_Be_Empty;
            }

            // The same-data check only applies when measured and reference share one kind;
            // different kinds can never collide.
            if (this.selectedMeasuredType != this.selectedReferenceType)
            {
                return string.Empty;
            }

            if (this.SelectedComparisonMapViewModel != null)
            {
#if OTHER_DOMAIN_VERSION
                IEnumerable<string> tokenInMeasured = this.SelectedComparisonMapViewModel.References.Select(x => x.Token);
#endif
                List<IComparisonMapReference> tokenInTarget = this.SelectedComparisonMapViewModel.Targets;
                // Any reference token missing from the targets means the sets differ, so the
                // measured field is valid.
#if OTHER_DOMAIN_VERSION
                if (tokenInMeasured.Except(tokenInTarget.Select(x => x.Token)).Any())
                {
                    return string.Empty;
                }
#endif
                // Same token set but different counts still counts as different inputs.
                if (this.SelectedComparisonMapViewModel.References.Count != this.SelectedComparisonMapViewModel.Targets.Count)
                {
                    return string.Empty;
                }

                // Only reached when every reference token is among the targets and the counts
                // match, so both sides are treated as the same data.
                return Resources.ToolTip_Field_Reference_And_Targets_Must_Be_Different;
            }

            return string.Empty;
        }

        private string ValidateMinContourLength()
        {
            if (this.MinContourLength < 0)
            {
                return Resources.ToolTip_Field_Minus_Than_Null;
            }

            // A zero contour length is allowed only while no tolerances are set; with tolerances
            // it must be positive.
#if OTHER_DOMAIN_VERSION
            if (this.SelectedComparisonMapViewModel != null && this.SelectedComparisonMapViewModel.CalculationOptions.Tolerances.Count != 0)
            {
                if (this.MinContourLength == 0)
                {
                    return Resources.ToolTip_ComparisonMap_MinContourLengthMinError;
                }
            }
#endif

            return string.Empty;
        }

        private string ValidateName()
        {
            if (string.IsNullOrEmpty(this.SelectedComparisonMapViewModelName))
            {
                return Resources.ToolTip_Field_Must_Not_Be_Empty;
            }

            // A name is a duplicate when it equals an existing map's FeatureId under
            // current-culture comparison, so case matters.
            if (this.documentContext.QueryCache.ComparisonMaps.Any(this.PredicateForExistingComparisonMapNames))
            {
                return Resources.MessageBox_How_Rename_Duplicate_Name;
            }

            return string.Empty;
        }

        private string ValidatePlaneFirstPoint()
        {
            if (this.SelectedComparisonMapViewModel != null)
            {
                if (this.SelectedReferenceType == ComparisonMapReferenceKind.Plane)
                {
                    // Two-point and three-point planes both need the first and second points; the
                    // best-fit plane needs none.
#if OTHER_DOMAIN_VERSION
                    if (this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.TwoPoints || this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.ThreePoints)
                    {
                        return this.FirstPoint == null ? Resources.ToolTip_Field_Must_Not_Be_Empty : string.Empty;
                    }
#endif
                }
            }

            return string.Empty;
        }

        private string ValidatePlaneSecondPoint()
        {
            if (this.SelectedComparisonMapViewModel != null)
            {
                if (this.SelectedReferenceType == ComparisonMapReferenceKind.Plane)
                {
#if OTHER_DOMAIN_VERSION
                    if (this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.TwoPoints || this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.ThreePoints)
                    {
                        return this.SecondPoint == null ? Resources.ToolTip_ComparisonMap_InvalidSecondPoint : string.Empty;
                    }
#endif
                }
            }

            return string.Empty;
        }

        private string ValidatePlaneThirdPoint()
        {
            if (this.SelectedComparisonMapViewModel != null)
            {
                if (this.SelectedReferenceType == ComparisonMapReferenceKind.Plane)
                {
                    // Only the three-point plane needs a third point.
                    if (this.SelectedPlaneMethod == ComparisonMapReferencePlaneKind.ThreePoints)
                    {
                        return this.ThirdPoint == null ? Resources.ToolTip_TinPoints_ThirdPoint : string.Empty;
                    }

                    return string.Empty;
                }
            }

            return string.Empty;
        }

        private string ValidateReferenceStation()
        {
            if (this.SelectedComparisonMapViewModel != null)
            {
                // A plane reference is built from points, so no reference feature id is required.
                if (this.SelectedReferenceType == ComparisonMapReferenceKind.Plane)
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(this.SelectedReferenceFeatureId))
                {
                    return Resources.ToolTip_Field_Must_Not_Be_Empty;
                }

                if (this.selectedMeasuredType != this.selectedReferenceType)
                {
                    return string.Empty;
                }

                // Counts that differ prove the sets differ, so the element comparison is skipped.
                if (this.SelectedComparisonMapViewModel.References.Count != this.SelectedComparisonMapViewModel.Targets.Count)
                {
                    return string.Empty;
                }

                // This check compares the reference objects themselves rather than their tokens,
                // so it relies on their equality.
                var tokenInMeasured = this.SelectedComparisonMapViewModel.References.ToList();
                var tokenInTarget = this.SelectedComparisonMapViewModel.Targets.ToList();
                if (!tokenInMeasured.Except(tokenInTarget).Any())
                {
                    return Resources.ToolTip_Field_Reference_And_Targets_Must_Be_Different;
                }
            }

            return string.Empty;
        }

        private IUnconstrainedMesh CreateUnconstrainedMesh(SelectedItem item)
        {
            // The cast throws if the resolved object is not a mesh; callers must pass only mesh
            // items.
            return (IUnconstrainedMesh)item.ObjectProvider.GetObject(this.DocumentContext.Resolver);
        }

        private Surface GetSurfaceFromMesh(IUnconstrainedMesh m)
        {
            // The indexer throws if the mesh has no entry in the surface cache.
            return this.DocumentContext.QueryCache.MeshToSurface[m];
        }

        private TechnicalPoint GetTechnicalPointFromSelectedItem(SelectedItem i)
        {
            return (TechnicalPoint)i.ObjectProvider.GetObject(this.DocumentContext.Resolver);
        }

        private Scan GetTechnicalScanFromSelectedItem(SelectedItem i)
        {
            return (Scan)i.ObjectProvider.GetObject(this.DocumentContext.Resolver);
        }

        private ScanGroup GetTechnicalScanGroupFromSelectedItem(SelectedItem i)
        {
            return (ScanGroup)i.ObjectProvider.GetObject(this.DocumentContext.Resolver);
        }

        private ComparisonMapReference GetComparisonMapReferenceFromSelectedItem(SelectedItem item)
        {
            // The IFC model is taken from the provider's parent first, then looked up by the
            // item's parent id; with neither, the identity transform is used.
#if OTHER_DOMAIN_VERSION
            IIfcModel ifcModel = item.ObjectProvider.Parent as IIfcModel;
#endif
#if OTHER_DOMAIN_VERSION
            if (ifcModel == null)
            {
#if OTHER_DOMAIN_VERSION
                string ifcModelFeatureId = item.Parent?.Id;
#endif
#if OTHER_DOMAIN_VERSION
                ifcModel = string.IsNullOrEmpty(ifcModelFeatureId) ? null : this.DocumentContext.QueryCache.IfcModels.Find(item.Parent?.Id);
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            Matrix4D transform = ifcModel != null ? ifcModel.Transform : Matrix4D.Identity;
#endif

            // The flag is true when the transform is NOT identity, despite its name; only then is
            // the shape cloned and moved into model coordinates.
#if OTHER_DOMAIN_VERSION
            bool transformIdentity = !transform.Equals(Matrix4D.Identity);
#endif

            IIfcObject ifcObject = (IIfcObject)item.ObjectProvider.GetObject(this.DocumentContext.Resolver);
            IShape shape = ifcObject != null ? ifcObject.Shape : null;

#if OTHER_DOMAIN_VERSION
            if (ifcObject != null && shape != null && transformIdentity)
            {
                // Clone before transforming so the shared IFC object's shape is not moved in
                // place; Transform mutates the shape it is called on.
                shape = shape.Clone();
#if OTHER_DOMAIN_VERSION
                shape.Transform(ref transform);
#endif
            }
#endif

            var ifcObjectProperties = new Dictionary<string, object>();
            if (ifcObject != null)
            {
#if OTHER_DOMAIN_VERSION
                ifcObjectProperties.Add(DefinedType.GlobalId, ifcObject.GlobalId);
#endif
            }

            // FeatureId is null unless the provider's parent is a described model object;
            // Properties stays null when no IFC object was resolved.
            return new ComparisonMapReference()
            {
#if OTHER_DOMAIN_VERSION
                FeatureId = item.ObjectProvider.Parent is ModelDescribedObject itemParentModel ? itemParentModel.FeatureId : null,
                Kind = ComparisonMapReferenceKind.Bim,
#endif
                Shape = shape,
                Properties = ifcObject == null ? null : ifcObjectProperties
            };
        }

        private Area GetTechnicalAreaFromSelectedItem(SelectedItem item)
        {
            return (Area)item.ObjectProvider.GetObject(this.DocumentContext.Resolver);
        }

        private Line GetTechnicalLineFromSelectedItem(SelectedItem i)
        {
            return (Line)i.ObjectProvider.GetObject(this.DocumentContext.Resolver);
        }

        private bool IsWithinUserVolume(ITechnicalPoint tp)
        {
            // A best-fit plane takes no picked point, so a null point counts as inside the volume
            // in that mode only.
#if OTHER_DOMAIN_VERSION
            if (this.selectedReferenceType == ComparisonMapReferenceKind.Plane && this.selectedPlaneMethod == ComparisonMapReferencePlaneKind.BestFitPlane && tp == null)
            {
                return true;
            }
#endif

            if (tp != null)
            {
                // A point is inside the user volume only if it has a position in the local grid of
                // the current perspective.
#if OTHER_DOMAIN_VERSION
                return ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.documentContext.Perspective);
#endif
            }

            // A null point outside best-fit plane mode is rejected.
            return false;
        }

        private bool CalculationOptionsDisplayPredicate(object o)
        {
            // SelectedComparisonMapViewModel must be set before this runs; it is dereferenced
            // without a check.
            return ComparisonMapViewModel.ColorModeDisplayPredicate(o, this.SelectedComparisonMapViewModel.CalculationOptions);
        }

        private bool ModeDisplayPredicate(object o)
        {
#if OTHER_DOMAIN_VERSION
            return ComparisonMapViewModel.ModeDisplayPredicate(o, this.SelectedComparisonMapViewModel.CalculationOptions);
#else
            return default;
#endif
        }

        private bool MeasuredTypeFilter(ComparisonMapReferenceKind v)
        {
            return this.SelectedMeasuredTypeFilter(v);
        }

        /// <summary>
        /// The tuple is passed by ref so one set of collections, layer and manager is reused across
        /// many calls without copying.
        /// </summary>
        private static void AddPoint(IPoint3 point, string label, ref (List<OverlayShape> overlayShapes, List<LayeredStyledShape> labelShapes, ILayer layer, ShapeManager shapeManager) a)
        {
            // The marker is a 10 by 10 overlay rectangle at the point, in the layer's style.
#if OTHER_DOMAIN_VERSION
            a.overlayShapes.Add(new OverlayRectangle(10, 10, point, a.layer, a.layer.Style));
#endif
            // The label offset comes from the predefined point-id overlay style, so labels sit
            // where point ids do elsewhere.
            var displacement = new Vector2D(a.shapeManager.Context.PredefinedOverlays.PointId.OverlayStyle.OffsetX, a.shapeManager.Context.PredefinedOverlays.PointId.OverlayStyle.OffsetY);
            // The label is not screen-aligned, so it stays in the scene's orientation.
#if OTHER_DOMAIN_VERSION
            a.labelShapes.Add(new LayeredStyledShape(new Text(label, point, displacement)
            {
                Active = true,
                ScreenAligned = false
            }, a.layer.GetEffectiveStyle(), a.layer));
#endif
        }

        private Vector3D? GetLocalGridPositionOfPoint(IPoint3 point)
        {
            var gridPoint = this.ToLocalGridPosition(point);
            // Returns null when the point has no local grid position instead of a zero vector.
            return gridPoint == null ? default(Vector3D?) : Point3.ToVector3(gridPoint);
        }

        private bool PredicateForExistingComparisonMapNames(ComparisonMap cfm)
        {
            return StringComparer.CurrentCulture.Compare(this.SelectedComparisonMapViewModelName, cfm.FeatureId) == 0;
        }
    }
}
