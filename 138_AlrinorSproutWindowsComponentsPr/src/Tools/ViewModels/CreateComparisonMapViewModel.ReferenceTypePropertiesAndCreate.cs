using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Workspace;
using IPoint2 = Alrinor.Sprout.Geometry.Contracts.IPoint2;
using IPoint3 = Alrinor.Sprout.Geometry.Contracts.IPoint3;
using Position = Alrinor.Sprout.Dom.Position;
using Branding = Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Extended;
using NLog;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class
        CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
    {
        #region Public Properties

        /// <summary>
        /// Reference type of the comparison map
        /// </summary>
        public ComparisonMapReferenceKind SelectedReferenceType
        {
            get => selectedReferenceType;
            set
            {
                // An unchanged kind returns early, so the reset, notifications and view mode
                // switch run only on a real change.
                if (selectedReferenceType == value)
                {
                    return;
                }

                selectedReferenceType = value;

                // reset most things
                ResetReferenceVariables();

                this.NotifyOfPropertyChange(nameof(SelectedReferenceType));
                NotifyOfPropertyChange("IsManualInputReference");
                NotifyOfPropertyChange("IsMeasuredInputTypeVisible");
                NotifyOfPropertyChange("IsReferenceFlyoutVisible");
                NotifyOfPropertyChange("IsThirdPointVisible");
                NotifyOfPropertyChange("CanCreate");

                // Point picking stays active only for manual input; any other kind turns the pick
                // handler off.
#if OTHER_DOMAIN_VERSION
                if (selectedReferenceType != ComparisonMapReferenceKind.ManualInput)
                {
                    DeactivatePickPointHandler();
                }

                else
                {
                    ActivatePickPointHandler();
                }
#endif
                // Visibility, plane display and input type display are refreshed last, after the
                // pick mode has been set.
                UpdateVisibility();
                UpdateReferencePlaneDisplay();
                UpdateMeasuredInputTypesDisplay();
            }
        }

        public SelectComparisonMapReferenceFlyoutViewModel SelectMeasuredComparisonMapReferenceFlyoutViewModel
        {
            get => selectMeasuredComparisonMapReferenceFlyoutViewModel;
            private set
            {
                if (!ReferenceEquals(selectMeasuredComparisonMapReferenceFlyoutViewModel, value))
                {
                    selectMeasuredComparisonMapReferenceFlyoutViewModel = value;
                    NotifyOfPropertyChange(nameof(SelectMeasuredComparisonMapReferenceFlyoutViewModel));
                }
            }
        }

        public SelectComparisonMapReferenceFlyoutViewModel SelectReferenceComparisonMapReferenceFlyoutViewModel
        {
            get => selectReferenceComparisonMapReferenceFlyoutViewModel;
            private set
            {
                if (!ReferenceEquals(selectReferenceComparisonMapReferenceFlyoutViewModel, value))
                {
                    selectReferenceComparisonMapReferenceFlyoutViewModel = value;
                    NotifyOfPropertyChange(nameof(SelectReferenceComparisonMapReferenceFlyoutViewModel));
                }
            }
        }

        public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout
        {
            get => selectTechnicalPointFlyoutViewModel;
            private set
            {
                selectTechnicalPointFlyoutViewModel = value;
            }
        }

        public Geometry.Contracts.IPoint3 ThirdPoint
        {
            get => thirdPoint;
            set
            {
                // Equals treats a null and a non-null point as different, so clearing the point
                // also refreshes the reference, plane display and markers.
                if (!object.Equals(value, thirdPoint))
                {
                    thirdPoint = value;
                    NotifyOfPropertyChange(nameof(ThirdPoint));
                    UpdateThirdPointComparisonMapReference();
                    UpdateReferencePlaneDisplay();
                    UpdatePointMarkers();
                }
            }
        }

        public bool UseIgnoreDistancesGreaterThan
        {
            get
            {
                // Without a selected map the option reads as off.
                if (SelectedComparisonMapViewModel == null)
                {
                    return false;
                }

#if OTHER_DOMAIN_VERSION
                return SelectedComparisonMapViewModel.CalculationOptions.HasFlag(ComparisonMapCalculationOptions.IgnoreRangeLimitation);
#else
                return default;
#endif
            }

            set
            {
                var options = SelectedComparisonMapViewModel.CalculationOptions;
#if OTHER_DOMAIN_VERSION
                var check = options.HasFlag(ComparisonMapCalculationOptions.IgnoreRangeLimitation);
#endif

#if OTHER_DOMAIN_VERSION
                if (value == check)
                {
                    return;
                }
#endif

                // The IgnoreRangeLimitation flag is set or cleared on its own; other calculation
                // option flags keep their values.
#if OTHER_DOMAIN_VERSION
                if (!check)
                {
                    var vm = SelectedComparisonMapViewModel;
#if OTHER_DOMAIN_VERSION
                    vm.CalculationOptions |= Dom.Features.ComparisonMapCalculationOptions.IgnoreRangeLimitation;
#endif
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    SelectedComparisonMapViewModel.CalculationOptions &= ~Dom.Features.ComparisonMapCalculationOptions.IgnoreRangeLimitation;
#endif
                }
#endif

                NotifyOfPropertyChange(nameof(UseIgnoreDistancesGreaterThan));
            }
        }

        #endregion

        #region Private Properties and Helpers

        public void ActivatePickPointHandler()
        {
            // Plane method variables are reset only when the mode actually changes, so repeated
            // calls keep the points already picked.
#if OTHER_DOMAIN_VERSION
            if (ProjectGraphicalViewModeManager.Instance.GraphicalViewMode != GraphicalViewMode.PickTechnicalPoint)
            {
                ResetPlaneMethodVariables();
                ProjectGraphicalViewModeManager.Instance.GraphicalViewMode = GraphicalViewMode.PickTechnicalPoint;

                this.NotifyOfPropertyChange(nameof(SelectTechnicalPointFlyout));
            }
#endif
        }

        public override bool CanPickItem(IIntersectionResult item)
        {
            if (item == null)
            {
                return false;
            }

            // Scan points, virtual geometric point references and point objects can be picked;
            // every other hit is refused.
            if (item is IScanPointIntersectionResult)
            {
                // Scan points can be acquired
                return true;
            }

            // The root type is checked by assignability, so references to types derived from
            // GeometricVirtualPoint also qualify.
#if OTHER_DOMAIN_VERSION
            if (item.RootObject() is IObjectReference objRef && typeof(GeometricVirtualPoint).IsAssignableFrom(objRef.RootType))
            {
                return true;
            }
#endif
            
#if OTHER_DOMAIN_VERSION
            return item.RootObject() is IPoint2;
#else
            return default;
#endif
        }

        /// <summary>
        ///     Create the comparison map
        /// </summary>
        public override void Create()
        {
            // Without the surface volumes licence nothing is created and no busy ticket is taken.
#if OTHER_DOMAIN_VERSION
            if (!LicenseManager.Instance.IsLicensed(Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var ticket = documentContext?.BusyManager.DoWork($"{nameof(Create)} {nameof(ComparisonMap)}");
#endif
            // The busy ticket is released in finally, so every early return and any exception
            // still ends the busy state.
            try
            {
                base.Create();

                // Only create this if we have an object.  We may have been activated for a comparison map in a model.
                if (selectedComparisonMapViewModel == null)
                {
                    return;
                }

                // Errors on the panel and on the boxed comparison map both block creation, and
                // HasErrors keeps the result for the view.
                HasErrors = ValidationContext.HasAnyErrors ||
                            selectedComparisonMapViewModel.BoxingContext.ValidationContext.HasAnyErrors;

                // If it isn't valid there is no point in trying to do anything
                if (HasErrors)
                {
                    return;
                }

                // Pending edits are pushed to the domain object before it is unwrapped, so the
                // operation sees the current values.
#if OTHER_DOMAIN_VERSION
                selectedComparisonMapViewModel.ApplyChanges();
#endif

#if OTHER_DOMAIN_VERSION
                var comparisonMap = selectedComparisonMapViewModel.UnwrapDomainObject() as ComparisonMap;
#endif

#if OTHER_DOMAIN_VERSION
                var provider = ServiceLocatorSingleton.Instance.GetExport<IProjectDocumentProvider>().Value;
#endif

                List<Plane3> planes = null;
#if OTHER_DOMAIN_VERSION
                if (provider != null)
                {
                    // Active clip planes are copied into a list once, so the count check and the
                    // filter use the same set; a missing provider or manager leaves planes null.
                    var activePlanes = provider.ClipPlaneManager?.GetActivePlanes();
                    if (activePlanes != null)
                    {
                        planes = activePlanes.ToList();
                    }
                }
#endif

                var useRegion = false;
#if OTHER_DOMAIN_VERSION
                if (selectedComparisonMapViewModel.TargetsKind() == ComparisonMapReferenceKind.MeasurementDataPoint ||
                    selectedComparisonMapViewModel.TargetsKind() == ComparisonMapReferenceKind.ScanPoints)
                {
                    // A region filter applies only when the targets are measurement data points or
                    // scan points, and only if a selected frustum exists or at least one clip
                    // plane is active; other target kinds always take the unfiltered path.
                    useRegion = selectedFrustum?.Frustum != null || (planes != null && planes.Count > 0);
                }
#endif

                if (useRegion)
                {
                    Frustum frustum = null;
                    if (selectedFrustum != null)
                    {
                        frustum = selectedFrustum.Frustum as Frustum;
                    }

#if OTHER_DOMAIN_VERSION
                    var regionType = RegionFilterKind.Interior;
#endif
                    // The region kind is Interior unless the targets form a scan region, in which
                    // case Scan is used for both the references and the filter.
#if OTHER_DOMAIN_VERSION
                    if (TargetsIsScanRegion())
                    {
                        regionType = RegionFilterKind.Scan;
                    }
#endif

                    if (frustum != null)
                    {
                        // Only targets whose rule is disabled get the region stamped into their
                        // properties, and only when a frustum exists; with clip planes alone no
                        // per-reference data is written.
#if OTHER_DOMAIN_VERSION
                        foreach (Alrinor.Sprout.Dom.Features.IComparisonMapReference reference in comparisonMap.Targets.Where(r => !r.Rule.IsEnabled))
                        {
                            if (reference.Properties == null)
                            {
                                // Properties can arrive null, so a dictionary is created before
                                // the two region keys are written; existing entries under other
                                // keys are kept.
                                reference.Properties = new Dictionary<string, object>();
                            }

                            reference.Properties["RegionKind"] = regionType;
                            reference.Properties["IdentificationData"] = frustum;
                        }
#endif
                    }

                    // Creation goes through the history so it can be undone, and the new map is
                    // selected once the operation runs.
#if OTHER_DOMAIN_VERSION
                    documentContext.PersistenceCatalog.History.Do(
                         new CreateComparisonMapOperation(comparisonMap,
                             new RegionFilter { Region = frustum, RegionKind = regionType, ClipPlanes = planes?.ToList() }),
                         OnOperationExecuted,
                         OperationNotificationOptions.SelectResult);
#endif
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    documentContext.PersistenceCatalog.History.Do(
                        new CreateComparisonMapOperation(comparisonMap),
                        OnOperationExecuted,
                        OperationNotificationOptions.SelectResult);
#endif
                }

                // The tool resets only after the operation has been submitted; the validation and
                // missing-map returns leave the inputs as they are.
#if OTHER_DOMAIN_VERSION
                ResetTool();
#endif
            }
            finally
            {
#if OTHER_DOMAIN_VERSION
                if (ticket != null)
                {
#if OTHER_DOMAIN_VERSION
                    documentContext.BusyManager.DoneWork(ticket);
#endif
                }
#endif
            }
        }

        /// <summary>
        /// The point is a control point whose position is set in the default coordinate system of
        /// the working reference frame.
        /// </summary>
        public VirtualTechnicalPoint CreateConstructionVirtualTechnicalPoint(IPoint3 point, string pointId)
        {
            VirtualTechnicalPoint technicalPoint = new VirtualTechnicalPoint();
#if OTHER_DOMAIN_VERSION
            technicalPoint.Id = new VirtualAbstractPoint(pointId);
#endif
            technicalPoint.PointRole = PointRole.Control;

            // the point has to have a position
            Position p = new Position(point);
            // The coordinate system is copied into a new instance, so the point does not share the
            // frame manager's object.
#if OTHER_DOMAIN_VERSION
            p.DefinedIn = new CoordinateReferenceSystem((CoordinateReferenceSystem)
                                                        documentContext.ReferenceFrameManager.DefaultCssOfWorkingReferenceFrame);
#endif
            technicalPoint.Position = p;

            // the point has to have a tolerance
#if OTHER_DOMAIN_VERSION
            technicalPoint.Tolerance = documentContext.MeasurementTolerances.AngularThreeDeviationTolerance;
#endif

            return technicalPoint;
        }
        #endregion
    }
}
