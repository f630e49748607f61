using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// Provides a view model that exposes properties for creating a comparison map.
    /// </summary>
    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel,
        IHandle<ModelChangedEventArgs>,
        IHandle<EscPressedEventArgs>
    {
        #region Private Methods

        /// <summary>
        /// Sets up the selected comparison map and the selected type properties by the comparison map used in the given parameters.
        /// </summary>
        private void CreateAndSelectComparisonMap(CreateComparisonMapParameters createComparisonMapParameters)
        {
            // Determine the name of the new comparison map
            string name = this.CreateNewComparisonMapName(this.defaultComparisonMapName);

            // Create new map
            ComparisonMap newMap = new ComparisonMap
            {
                FeatureId = name, 
                DataSource = DataSource.UserEntered, 
                DateTime = DateTime.Now,
                Shape = new TinMesh(), 
#if OTHER_DOMAIN_VERSION
                Accuracy = 9
#endif
            };

            if (createComparisonMapParameters.References != null)
            {
                // Reference kinds other than Measured go to References and only Measured ones go
                // to Targets, so one mixed list passed as both is split without overlap.
#if OTHER_DOMAIN_VERSION
                IEnumerable<IComparisonMapReference> references =
                    createComparisonMapParameters.References.Where(r => r.Kind != ComparisonMapReferenceKind.Measured);
#endif
#if OTHER_DOMAIN_VERSION
                newMap.References.AddRange(references);
#endif
                // The selected reference type is derived from the map after the add. It is only
                // updated when References is non-null, so a null list leaves the previous
                // selection.
                SelectedReferenceType = newMap.ReferencesKind();
            }

            if (createComparisonMapParameters.Targets != null)
            {
#if OTHER_DOMAIN_VERSION
                IEnumerable<IComparisonMapReference> targets = createComparisonMapParameters.Targets.Where(r => r.Kind == ComparisonMapReferenceKind.Measured);
#endif
#if OTHER_DOMAIN_VERSION
                newMap.Targets.AddRange(targets);
#endif
                SelectedMeasuredType = newMap.TargetsKind();
            }

            // The shape is excluded from boxing. This keeps the empty TinMesh of the new map out
            // of the boxed view model.
            var boxingMetadata = new BoxingContext();

            // Ignore the shape property when boxing the map.
#if OTHER_DOMAIN_VERSION
            boxingMetadata.IgnoredProperties.Add(
                TypeMetadataProvider.Current.GetProperty<IFeature, IShape>(feature => feature.Shape));
#endif

            this.SelectedComparisonMapViewModel = SproutDomainViewModel.TryBox<ComparisonMapViewModel>(newMap, boxingMetadata);

            // Get mapping settings from the current project, or the defaults
            CutFillMapSettings mappingSettings = null;

            // Settings come from the current project when one exists. A missing project or missing
            // current settings falls back to the defaults of a new CutFillMapSettings.
            if (projectPerspective != null)
            {
                mappingSettings = projectPerspective.CutFillMapSettings.Current;
            }

            if (mappingSettings == null)
            {
                mappingSettings = new CutFillMapSettings();
            }

            // Set settings
            this.SelectedComparisonMapViewModel.ColorMode = mappingSettings.ColorMode;
#if OTHER_DOMAIN_VERSION
            this.SelectedComparisonMapViewModel.ContourInterval = mappingSettings.ContourInterval;
#endif
#if OTHER_DOMAIN_VERSION
            this.SelectedComparisonMapViewModel.SetMinContourLength(mappingSettings.MinContourLength);
#endif
#if OTHER_DOMAIN_VERSION
            this.SelectedComparisonMapViewModel.SetMaxFillTolerance(mappingSettings.MaxFillTolerance);
#endif
#if OTHER_DOMAIN_VERSION
            this.SelectedComparisonMapViewModel.ShowContours = mappingSettings.ShowContours;
#endif

            // Set calculation options
#if OTHER_DOMAIN_VERSION
            this.SelectedComparisonMapViewModel.CalculationOptions |=
                mappingSettings.CalculationOptions.HasFlag(CutFillMapCalculationOptions.Volumes)
                    ? ComparisonMapCalculationOptions.Volumes
                    : ComparisonMapCalculationOptions.None;
#endif

#if OTHER_DOMAIN_VERSION
            this.SelectedComparisonMapViewModel.Transparency = mappingSettings.Transparency;
#endif

            // Set color ramp
            if (mappingSettings.ColorRamps != null)
            {
                // The ramps are only replaced when the settings define them. Otherwise the view
                // model keeps its own ramps.
                this.SelectedComparisonMapViewModel.ColorRamps = mappingSettings.ColorRamps;

                // Notify changes, so in the output we get the new values
                this.SelectedComparisonMapViewModel.NotifyOfPropertyChange(() => this.SelectedComparisonMapViewModel);
            }

            // Set options settings
            CalculationOptionsViewModel = new EnumViewModel(
                typeof(ComparisonMapCalculationOptions),
                CalculationType,
                enumValue => (ComparisonMapCalculationOptions)enumValue != ComparisonMapCalculationOptions.None,
                ComparisonMapViewModel.ComparisonMapCalculationOptionsNameSelector);

            // This is built after ColorMode was copied from the settings, so the selector starts
            // on the project's color mode. Moving it above the settings would show the old mode.
#if OTHER_DOMAIN_VERSION
            ColorModeViewModel = new EnumViewModel(
                typeof(ComparisonMapColorMode),
                this.SelectedComparisonMapViewModel.ColorMode,
                this.ColorModeFilter);
#endif

            // Additional settings
            this.SelectedComparisonMapViewModel.PropertyChanged += this.OnPropertyChanged;

            // Refreshes all bindings, because the selected map, the types and both enum view
            // models were replaced.
            this.Refresh();
        }

        /// <summary>
        /// Creates a <see cref="IComparisonMapReference"/> for a free oriented plane. We need two points for the direction
        /// of the plane.
        /// </summary>
        /// <param name="point1"> The start point in 3D.</param>
        /// <param name="point2">The end point in 3D.</param>
        /// <param name="point3">The point for the position of the plane.</param>
        /// <returns><c>null</c> when the points are null else the created comparison map reference.</returns>
        private IComparisonMapReference CreateComparisonMapReferenceForFreePlane(IPoint3 point1, IPoint3 point2, IPoint3 point3)
        {
            IPoint3 worldPoint1, worldPoint2, worldPoint3;

            if (point1 == null || point2 == null || point3 == null)
            {
                return null;
            }

            // The assignments inside the condition short-circuit. A failed conversion stops the
            // later conversions from running, and the method returns null.
            if ((worldPoint1 = ToLocalGridPosition(point1)) == null
                || (worldPoint2 = ToLocalGridPosition(point2)) == null
                || (worldPoint3 = ToLocalGridPosition(point3)) == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            ComparisonMapReference comparisonMapReference = new ComparisonMapReference { Kind = ComparisonMapReferenceKind.Plane, Properties = new Dictionary<string, object>()};
#endif

            // Swapping the first two points reverses the winding of the three points, which flips
            // the plane's normal. The plane's position stays the same.
#if OTHER_DOMAIN_VERSION
            comparisonMapReference.Plane = invertDirection ?
                new Plane3(worldPoint2.ToVector3(), worldPoint1.ToVector3(), worldPoint3.ToVector3())
                : new Plane3(worldPoint1.ToVector3(), worldPoint2.ToVector3(), worldPoint3.ToVector3());
#endif

            // The originally picked points are stored, not their local grid positions, so the
            // construction points keep the coordinates as they were picked.
#if OTHER_DOMAIN_VERSION
            this.AddContructionPointToComparisonMapReference(comparisonMapReference, StandardKeys.PropertyPlaneLeftPoint, point1);
#endif
#if OTHER_DOMAIN_VERSION
            this.AddContructionPointToComparisonMapReference(comparisonMapReference, StandardKeys.PropertyPlaneRightPoint, point2);
#endif
#if OTHER_DOMAIN_VERSION
            this.AddContructionPointToComparisonMapReference(comparisonMapReference, StandardKeys.PropertyPlaneOrthogonalPoint, point3);
#endif

#if OTHER_DOMAIN_VERSION
            return comparisonMapReference;
#else
            return default;
#endif
        }

        /// <summary>
        /// Creates a <see cref="IComparisonMapReference"/> for a horizontal plane.
        /// </summary>
        /// <param name="horizontalPlaneHeight">The height of the plane.</param>
        /// <returns><c>null</c> when the height is not a number else the created comparison map reference.</returns>
        private IComparisonMapReference CreateComparisonMapReferenceForHorizontalPlane(double horizontalPlaneHeight)
        {
            if (double.IsNaN(horizontalPlaneHeight))
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            ComparisonMapReference comparisonMapReference = new ComparisonMapReference { EntityKey = null, Kind = ComparisonMapReferenceKind.Plane, Properties = new Dictionary<string, object>()};
#endif

            // (UnitZ, -h) and (-UnitZ, h) are negations of each other, so both describe the same
            // height with opposite normals. For h = 5 they are (UnitZ, -5) and (-UnitZ, 5). A NaN
            // height is rejected above because it would make every plane term NaN.
#if OTHER_DOMAIN_VERSION
            comparisonMapReference.Plane = invertDirection ? new Plane3(Vector3D.UnitZ, -horizontalPlaneHeight) : new Plane3(Vector3D.UnitZ.Invert(), horizontalPlaneHeight);
#endif
            // Only the first picked point is stored, because a horizontal plane is fully defined
            // by its height.
#if OTHER_DOMAIN_VERSION
            this.AddContructionPointToComparisonMapReference(comparisonMapReference, StandardKeys.PropertyPlaneLeftPoint, this.firstPoint);
#endif

#if OTHER_DOMAIN_VERSION
            return comparisonMapReference;
#else
            return default;
#endif
        }

        /// <summary>
        /// Creates a <see cref="IComparisonMapReference"/> for a vertical plane. Two points are enough with respect to the
        /// direction for the plane.
        /// </summary>
        /// <param name="point1"> The first point which was picked.</param>
        /// <param name="point2">The second point which was picked.</param>
        /// <returns><c>null</c> when the points are null else the created comparison map reference.</returns>
        private IComparisonMapReference CreateComparisonMapReferenceForVerticalPlane(IPoint3 point1, IPoint3 point2)
        {
            IPoint3 worldPoint1, worldPoint2;

            if (point1 == null || point2 == null)
            {
                return null;
            }

            if ((worldPoint1 = ToLocalGridPosition(point1)) == null
                || (worldPoint2 = ToLocalGridPosition(point2)) == null)
            {
                return null;
            }

            Vector3D point1Vector = worldPoint1.ToVector3();

            Vector3D point2Vector = worldPoint2.ToVector3();

            // The third point lies straight above point2, at a distance equal to the 3D distance
            // between the two picked points. This makes the plane contain the vertical direction,
            // so it is vertical. For p1 = (0,0,0) and p2 = (3,4,0) the third point is (3,4,5). If
            // both points coincide, the distance is 0, all three points are equal and the plane is
            // degenerate.
            Vector3D vectorToZ = point2Vector + ((point2Vector - point1Vector).Length() * Vector3D.UnitZ);

#if OTHER_DOMAIN_VERSION
            ComparisonMapReference comparisonMapReference = new ComparisonMapReference { EntityKey = null, Kind = ComparisonMapReferenceKind.Plane, Properties = new Dictionary<string, object>()};
#endif

            // The inverted order reverses the winding of the three points, which flips the normal,
            // just as in the free plane.
#if OTHER_DOMAIN_VERSION
            comparisonMapReference.Plane = invertDirection ? new Plane3(vectorToZ, point2Vector, point1Vector) : new Plane3(point1Vector, point2Vector, vectorToZ);
#endif

#if OTHER_DOMAIN_VERSION
            this.AddContructionPointToComparisonMapReference(comparisonMapReference, StandardKeys.PropertyPlaneLeftPoint, point1);
#endif
#if OTHER_DOMAIN_VERSION
            this.AddContructionPointToComparisonMapReference(comparisonMapReference, StandardKeys.PropertyPlaneRightPoint, point2);
#endif

#if OTHER_DOMAIN_VERSION
            return comparisonMapReference;
#else
            return default;
#endif
        }

        /// <summary>
        /// Creates a new name for the <see cref="ComparisonMap"/>. The name is generated in respect to the existing
        /// names of the existing comparison maps.
        /// </summary>
        /// <param name="defaultName">The default name of a comparison map.</param>
        /// <returns>
        /// The new comparison map name with the default name and a increasing number.
        /// </returns>
        private string CreateNewComparisonMapName(string defaultName)
        {
            // The newest map by Date serves as the base for the next number. When no maps exist it
            // is null, and the name is built from the default name alone.
#if OTHER_DOMAIN_VERSION
            ComparisonMap newest = this.documentContext.QueryCache.ComparisonMaps.OrderByDescending(p => p.Date).FirstOrDefault();
#endif
            // Names are compared ignoring case, so "Map 1" and "map 1" count as taken by each
            // other.
#if OTHER_DOMAIN_VERSION
            HashSet<string> names = this.documentContext.QueryCache.ComparisonMaps.Select(feature => feature.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);
#endif

#if OTHER_DOMAIN_VERSION
            return NumberedNameBuilder.GetNextName(newest?.Name, names, defaultName);
#else
            return default;
#endif
        }

        /// <summary>
        /// Leaves the point picking mode.
        /// </summary>
        private void DeactivatePickPointHandler()
        {
            // The interaction mode is only reset while point picking is active, so other modes
            // stay untouched. IsPickingPoint is raised only when the mode actually changed.
#if OTHER_DOMAIN_VERSION
            if (IoC.Get<IInteractionContext>().InteractionMode == GraphicalViewMode.Pointing)
            {
                IoC.Get<IInteractionContext>().ResetInteractionMode();
                this.NotifyOfPropertyChange(nameof(this.IsPickingPoint));
            }
#endif
        }

        /// <summary>
        /// Provides a filter for the direction kind.
        /// </summary>
        /// <param name="o">The direction kind.</param>
        /// <returns><c>true</c> if the direction kind can be used else <c>false</c>.</returns>
        private bool DirectionKindFilter(object o)
        {
            ComparisonMapDirectionKind comparisonMapDirectionKind = (ComparisonMapDirectionKind)o;

            // A horizontal plane method only allows the Vertical direction kind.
#if OTHER_DOMAIN_VERSION
            if (comparisonMapDirectionKind != ComparisonMapDirectionKind.Vertical
                && SelectedPlaneMethod == ComparisonMapReferencePlaneKind.HorizontalPlane)
            {
                return false;
            }
#endif

            // OrthogonalPoint is never offered for selection, whatever the plane method.
#if OTHER_DOMAIN_VERSION
            return comparisonMapDirectionKind != ComparisonMapDirectionKind.OrthogonalPoint;
#else
            return default;
#endif
        }

        /// <summary>
        /// Requests the layer view model provider to initializes the layer.
        /// </summary>
        /// <param name="featureViewModel">The comparison map feature view model which has an associated layer.</param>
        private void InitializeLayer(IFeatureViewModel featureViewModel)
        {
            if (featureViewModel != null)
            {

                // A null view model or a layer the factory does not create leaves the map without
                // a layer, and nothing is subscribed.
#if OTHER_DOMAIN_VERSION
                ILayer layer = this.layerFactory.CreateLayer(featureViewModel);
#endif
#if OTHER_DOMAIN_VERSION
                if (layer != null)
                {
                    LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel = new LayerViewModelProvider.LayerPropertyViewModel(layer);

                    // The handler stays attached to this layer view model, so layer setting
                    // changes are reported back here.
#if OTHER_DOMAIN_VERSION
                    layerPropertyViewModel.LayerSettingsChanged += this.LayerSettingsChanged;
#endif

                    // Request layer view model provider to initialize the layer
#if OTHER_DOMAIN_VERSION
                    LayerViewModelProvider.Current.InitializeLayer(featureViewModel, layerPropertyViewModel);
#endif
                }
#endif
            }
        }

        /// <summary>
        /// Determines whether the given comparison map reference kind supports multiple selection of comparison map references
        /// of the same kind.
        /// </summary>
        /// <param name="comparisonMapReferenceKind">The comparison map reference kind.</param>
        /// <param name="isMeasuredReference">A value indicating whether the comparison map reference is a measured one.</param>
        /// <returns><c>true</c> if the reference kind exists multiple, otherwise <c>false</c>.</returns>
        private bool IsMultipleComaprisonMapReferenceSupported(ComparisonMapReferenceKind comparisonMapReferenceKind, bool isMeasuredReference)
        {
            // Feature references always allow multiple selection. Raster allows it only on the
            // measured side.
#if OTHER_DOMAIN_VERSION
            if (comparisonMapReferenceKind == ComparisonMapReferenceKind.Feature 
                || (comparisonMapReferenceKind == ComparisonMapReferenceKind.Raster  && isMeasuredReference))
            {
                return true;
            }
#endif

            // Map also allows several references. Every other kind, such as Plane, allows a single
            // one.
#if OTHER_DOMAIN_VERSION
            return comparisonMapReferenceKind == ComparisonMapReferenceKind.Map;
#else
            return default;
#endif
        }

        #endregion
    }
}
