namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Windows;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Pcl;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views;

    using NLog;

    using Telerik.Windows.Controls;

    using Color = System.Windows.Media.Color;
    using Application = System.Windows.Application;

    using Properties = Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

    using Style = System.Windows.Style;
    using Alrinor.Sprout.Windows.Components.Meshing;
    using Alrinor.Sprout.Pcl;

    #endregion

    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle, IHandle<EscPressedEventArgs>
    {
        #region Properties

        public bool IsSelectReferenceComparisonMapReferenceFlyoutOpen
        {
            get
            {
                return this.isSelectReferenceComparisonMapReferenceFlyoutOpen;
            }
            set
            {
                if (this.isSelectReferenceComparisonMapReferenceFlyoutOpen == value)
                {
                    return;
                }

                this.isSelectReferenceComparisonMapReferenceFlyoutOpen = value;

                this.NotifyOfPropertyChange(() => this.IsSelectReferenceComparisonMapReferenceFlyoutOpen);
            }
        }

        public double MaxCutTolerance
        {
            get
            {
                // This is a pass-through to the selected map. It reads NaN when no map is
                // selected, and writes are then ignored.
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return double.NaN;
                }

                return comparisonMapViewModel.MaxCutTolerance;
            }

            set
            {
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return;
                }

                // DoubleEquals is used so that tiny float differences do not raise needless
                // notifications.
#if OTHER_DOMAIN_VERSION
                if (comparisonMapViewModel.MaxCutTolerance.DoubleEquals(value))
                {
                    return;
                }
#endif

                comparisonMapViewModel.MaxCutTolerance = value;
                this.NotifyOfPropertyChange(() => this.MaxCutTolerance);
            }
        }

        public double MaxFillTolerance
        {
            get
            {
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return double.NaN;
                }

                return comparisonMapViewModel.MaxFillTolerance;
            }

            set
            {
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return;
                }

#if OTHER_DOMAIN_VERSION
                if (comparisonMapViewModel.MaxFillTolerance.DoubleEquals(value))
                {
                    return;
                }
#endif

                comparisonMapViewModel.MaxFillTolerance = value;
                this.NotifyOfPropertyChange(() => this.MaxFillTolerance);
            }
        }

        public EnumViewModel MeasuredInputTypes
        {
            get { return this.measuredTypeViewModel; }
            private set { this.measuredTypeViewModel = value; }
        }

        public int MeasuredObjectsCount
        {
            get
            {
                // This reads zero when no map is selected.
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return 0;
                }

                return comparisonMapViewModel.Targets.Count;
            }
        }

        public double MinContourLength
        {
            get
            {
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return double.NaN;
                }

                return comparisonMapViewModel.MinContourLength;
            }

            set
            {
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return;
                }

                // This uses exact ==, unlike the tolerances, so any bit-level change counts.
                // Because NaN never equals itself, setting NaN always notifies.
                if (comparisonMapViewModel.MinContourLength == value)
                {
                    return;
                }

                comparisonMapViewModel.MinContourLength = value;
                this.NotifyOfPropertyChange(() => this.MinContourLength);
            }
        }

        public EnumViewModel PlaneMethods
        {
            get { return this.planeMethodViewModel; }
            private set { this.planeMethodViewModel = value; }
        }

        public EnumViewModel ReferenceInputTypes
        {
            get { return this.referenceTypeViewModel; }
            private set { this.referenceTypeViewModel = value; }
        }

        public int ReferenceObjectsCount
        {
            get
            {
                var comparisonMapViewModel = this.SelectedComparisonMapViewModel;
                if (comparisonMapViewModel == null)
                {
                    return 0;
                }

                // Count() enumerates the references on each read.
                return comparisonMapViewModel.References.Count();
            }
        }

        public IPoint3 SecondPoint
        {
            get { return this.secondPoint; }
            set
            {
                // Equals is used so that two null points count as the same and give no refresh.
                // Other values compare by the point type's own Equals.
                if (Equals(value, this.secondPoint))
                {
                    return;
                }

                this.secondPoint = value;
                this.NotifyOfPropertyChange(() => this.SecondPoint);
                // The order matters: the stored reference is updated from the new point first,
                // then the plane display and the markers are redrawn from it. Both redraws read
                // the point that was just set.
                this.UpdateSecondPointComparisonMapReference();
                this.UpdateReferencePlaneDisplay();
                this.UpdatePointMarkers();
            }
        }

        public ComparisonMapViewModel SelectedComparisonMapViewModel
        {
            get
            {
                return this.selectedComparisonMapViewModel;
            }
            set
            {
                if (Equals(this.selectedComparisonMapViewModel, value))
                {
                    return;
                }

                // The old map's layer is released before the field changes and the new one is set
                // up after. Swapping these steps would release the new map's layer and leave the
                // old one attached. Both calls receive null when there is no map on one side.
                this.UnInitializeLayer(this.selectedComparisonMapViewModel);
                this.selectedComparisonMapViewModel = value;
                this.InitializeLayer(this.selectedComparisonMapViewModel);
                // The tooltip text depends on the map now selected, so it is refreshed on every
                // change of selection.
#if OTHER_DOMAIN_VERSION
                this.SelectedItemsMeasuredToolTipUpdate();
#endif
            }
        }

        public string SelectedComparisonMapViewModelName
        {
            get
            {
                if (this.SelectedComparisonMapViewModel == null)
                {
                    return string.Empty;
                }

#if OTHER_DOMAIN_VERSION
                return this.SelectedComparisonMapViewModel.Name;
#else
                return default;
#endif
            }

            set
            {
                if (this.SelectedComparisonMapViewModel == null)
                {
                    return;
                }

                // Setting the name has no effect when no map is selected. The getter then reads an
                // empty string.
#if OTHER_DOMAIN_VERSION
                this.SelectedComparisonMapViewModel.Name = value;
#endif
                this.NotifyOfPropertyChange(() => this.SelectedComparisonMapViewModelName);
            }
        }

        public ComparisonMapDirectionKind SelectedDirectionKind
        {
            get
            {
                return this.selectedDirectionKind;
            }

            set
            {
                if (this.selectedDirectionKind == value)
                {
                    return;
                }

                this.selectedDirectionKind = value;

                // The direction selector is kept in step with this property before the map is
                // updated. The change notification comes last, after the map already holds the new
                // direction.
#if OTHER_DOMAIN_VERSION
                this.DirectionKindViewModel.SetSelectedValue(this.selectedDirectionKind);
#endif

                this.UpdateComparisonMapDirection(value);
                this.NotifyOfPropertyChange(() => this.SelectedDirectionKind);
            }
        }

        public double SelectedHorizontalPlaneHeight
        {
            get
            {
                return this.selectedHorizontalPlaneHeight;
            }

            set
            {
#if OTHER_DOMAIN_VERSION
                if (this.selectedHorizontalPlaneHeight.DoubleEquals(value))
                {
                    return;
                }
#endif

                this.selectedHorizontalPlaneHeight = value;

                // Any change to the height replaces the reference with a horizontal plane at that
                // height. If the plane reference cannot be built, the reference is cleared by
                // passing null instead of an empty array.
                var relativeFeatureReference = this.CreateComparisonMapReferenceForHorizontalPlane(this.selectedHorizontalPlaneHeight);

                this.SetReferenceComparisonMapReference((relativeFeatureReference == null) ? null : new[] { relativeFeatureReference });
                // The first point is dropped because the height plane is now the reference. A
                // point picked under another plane method must not be combined with it later.
                this.firstPoint = null;

                this.NotifyOfPropertyChange(() => this.SelectedHorizontalPlaneHeight);
                // The plane display is refreshed only after the notification, so bindings already
                // hold the new height when it redraws.
                this.UpdateReferencePlaneDisplay();
            }
        }

        public string SelectedItemsMeasuredToolTip
        {
            get
            {
                switch (this.selectedMeasuredType)
                {
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureLine:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Line;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureCircle:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Circle;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureCone:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Cone;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureCylinder:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Cylinder;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeaturePlane:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Plane;

                    // Point cloud groups and spheres share the generic tooltip on the measured
                    // side. On the reference side, point cloud groups have a tooltip of their own.
#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.PointCloudGroup:
                    case ComparisonMapReferenceKind.FeatureSphere:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.IfcColumnClass:
                    case ComparisonMapReferenceKind.IfcBeamClass:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_IfcColumBeamClass;

                    // Measured kinds not listed here fall back to the Ifc tooltip. The reference
                    // side falls back to the feature tooltip instead.
#endif
                    default:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Ifc;
                }
            }
        }

        public string SelectedItemsReferenceToolTip
        {
            get
            {
                // The local name says measured, but this switch reads the reference kind.
                var selectedMeasuredType = this.selectedReferenceType;
                switch (selectedMeasuredType)
                {
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureLine:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Line;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureCircle:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Circle;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureCone:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Cone;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureCylinder:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Cylinder;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeaturePlane:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Plane;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.PointCloudGroup:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_PointCloudGroup;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.FeatureSphere:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems;

#endif
#if OTHER_DOMAIN_VERSION
                    case ComparisonMapReferenceKind.IfcColumnClass:
                    case ComparisonMapReferenceKind.IfcBeamClass:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_IfcColumBeamClass;

#endif
                    default:
                        return Properties.Resources.ToolTip_ComparisonMap_SelectedItems_Feature;
                }
            }
        }

        public string SelectedMeasuredFeatureId
        {
            get
            {
                var viewModel = this.SelectedComparisonMapViewModel;
                var targets = (viewModel == null) ? null : viewModel.Targets;

                var dc = this.DocumentContext;
                // A new query cache is built on every read of this label. With no document context
                // the cache is null, and with no map the targets are null. Both nulls are passed
                // on to the label helper.
#if OTHER_DOMAIN_VERSION
                var cache = (dc == null) ? null : dc.Document.CreateQueryCache();
#endif

                // The getter builds the label from the map's targets. The value stored by the
                // setter is never returned here; setting it only raises the change notification.
#if OTHER_DOMAIN_VERSION
                return ExtendedComparisonMap.GetReferencesLabel(targets, cache);
#else
                return default;
#endif
            }

            set
            {
                if (Equals(this.selectedMeasuredFeatureId, value))
                {
                    return;
                }

                this.selectedMeasuredFeatureId = value;
                this.NotifyOfPropertyChange(() => this.SelectedMeasuredFeatureId);
            }
        }

        public ComparisonMapReferenceKind SelectedMeasuredType
        {
            get
            {
                return this.selectedMeasuredType;
            }

            set
            {
                if (this.selectedMeasuredType == value)
                {
                    return;
                }

                this.selectedMeasuredType = value;

                // Measured inputs chosen for the previous kind are reset before any notification,
                // so bound values never show a stale selection under the new kind.
                this.ResetMeasuredVariables();

                this.NotifyOfPropertyChange(() => this.SelectedMeasuredType);
                // The reference tooltip is raised here as well, together with the measured id,
                // count and tooltip, because all of them are read again after a measured kind
                // change.
                this.NotifyOfPropertyChange(() => this.SelectedItemsReferenceToolTip);
                this.NotifyOfPropertyChange(() => this.SelectedMeasuredFeatureId);
                this.NotifyOfPropertyChange(() => this.MeasuredObjectsCount);
                this.NotifyOfPropertyChange(() => this.SelectedItemsMeasuredToolTip);

                // Which inputs are shown depends on the measured kind, so visibility is recomputed
                // last, after state has been reset.
                this.UpdateVisibility();
            }
        }

        public ComparisonMapReferencePlaneKind SelectedPlaneMethod
        {
            get
            {
                return this.selectedPlaneMethod;
            }

            set
            {
                // object.Equals boxes both enum values. The result is the same as comparing the
                // values directly.
                if (object.Equals(this.selectedPlaneMethod, value))
                {
                    return;
                }

                this.selectedPlaneMethod = value;

                this.NotifyOfPropertyChange(() => this.SelectedPlaneMethod);

                // The plane method's own inputs are reset before visibility and the plane display
                // are refreshed. This way neither shows values left over from the previous method.
                this.ResetPlaneMethodVariables();
                this.UpdateVisibility();
                this.UpdateReferencePlaneDisplay();
            }
        }

        public string SelectedReferenceFeatureId
        {
            get
            {
                var viewModel = this.SelectedComparisonMapViewModel;
                var references = (viewModel == null) ? null : viewModel.References;

                var documentContext = this.DocumentContext;
#if OTHER_DOMAIN_VERSION
                var cache = (documentContext == null) ? null : documentContext.Document.CreateQueryCache();
#endif

                // The label comes from the map's references, not from the stored field, the same
                // way as the measured id.
#if OTHER_DOMAIN_VERSION
                return ExtendedComparisonMap.GetReferencesLabel(references, cache);
#else
                return default;
#endif
            }

            set
            {
                if (Equals(this.selectedReferenceFeatureId, value))
                {
                    return;
                }

                this.selectedReferenceFeatureId = value;
                this.NotifyOfPropertyChange(() => this.SelectedReferenceFeatureId);
            }
        }

        #endregion
    }
}
