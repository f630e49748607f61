using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls.Primitives;
using System.Runtime.Caching;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
    {
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            var layerPropertyViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel == null)
            {
                return;
            }
            // Only a change to the lock state is written back; other layer property changes, or a
            // lock state that already matches, save nothing.
            if (layerPropertyViewModel.Layer.IsLocked == layerPropertyViewModel.IsLocked)
            {
                return;
            }
            // The layer may be read-only, so the change is made on a clone and saved through the
            // layer provider.
            var clone = ((ILayer) layerPropertyViewModel.Layer).CloneIfReadOnly();
            clone.IsLocked = layerPropertyViewModel.IsLocked;
            projectPerspective.LayerProvider.SaveChanges(null, new List<ILayer> {clone}, null);
        }

        private void LoadCursor()
        {
            var resourceDictionary = new SharedResourceDictionary()
            {
                Source = new Uri(
                    "/Alrinor.Sprout.Windows.Components.PropertyViewer;component/Tools/Controls/Cursor.xaml",
                    UriKind.Relative)
            };
            // The cursor comes from a shared resource dictionary so it is loaded from the
            // component's XAML rather than built in code.
            cursor = (Cursor) resourceDictionary["PickItemCursor"];
        }

        private void OnAcceptSelectComparisonMapReferenceFlyout(object obj)
        {
            if (activeSelectComparisonMapReferenceFlyout == null)
            {
                return;
            }

            // The flyout is told first so its selection is final before it is read back below.
#if OTHER_DOMAIN_VERSION
            activeSelectComparisonMapReferenceFlyout.OnAccept();
#endif
            // Which target list receives the selection depends on which flyout was active; the
            // open flags are copied back from the flyout so the bound state follows it.
            if (activeSelectComparisonMapReferenceFlyout == selectMeasuredComparisonMapReferenceFlyoutViewModel)
            {
                SetMeasuredComparisonMapReference(activeSelectComparisonMapReferenceFlyout.GetSelectedComparisonMapReferences());
#if OTHER_DOMAIN_VERSION
                IsSelectMeasuredComparisonMapReferenceFlyoutOpen = SelectMeasuredComparisonMapReferenceFlyoutViewModel.IsOpen;
#endif
#if OTHER_DOMAIN_VERSION
                this.NotifyOfPropertyChange(nameof(SelectedComparisonMapReferences));
#endif
            }
            else if (activeSelectComparisonMapReferenceFlyout == selectReferenceComparisonMapReferenceFlyoutViewModel)
            {
                SetReferenceComparisonMapReference(activeSelectComparisonMapReferenceFlyout.GetSelectedComparisonMapReferences());
#if OTHER_DOMAIN_VERSION
                IsSelectReferenceComparisonMapReferenceFlyoutOpen = SelectReferenceComparisonMapReferenceFlyoutViewModel.IsOpen;
#endif
#if OTHER_DOMAIN_VERSION
                this.NotifyOfPropertyChange(nameof(SelectedComparisonMapReferences));
#endif
            }

            // Cleared so a second accept or cancel without a newly opened flyout does nothing.
            activeSelectComparisonMapReferenceFlyout = null;
        }

        private void OnCancelSelectComparisonMapReferenceFlyout(object obj)
        {
            if (activeSelectComparisonMapReferenceFlyout != null)
            {
                activeSelectComparisonMapReferenceFlyout.OnCancel();
                if (activeSelectComparisonMapReferenceFlyout == selectMeasuredComparisonMapReferenceFlyoutViewModel)
                {
#if OTHER_DOMAIN_VERSION
                    IsSelectMeasuredComparisonMapReferenceFlyoutOpen = SelectMeasuredComparisonMapReferenceFlyoutViewModel.IsOpen;
#endif
                }
                else if (activeSelectComparisonMapReferenceFlyout == selectReferenceComparisonMapReferenceFlyoutViewModel)
                {
#if OTHER_DOMAIN_VERSION
                    IsSelectReferenceComparisonMapReferenceFlyoutOpen = SelectReferenceComparisonMapReferenceFlyoutViewModel.IsOpen;
#endif
                }
                activeSelectComparisonMapReferenceFlyout = null;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (SelectedComparisonMapViewModel == null)
            {
                return;
            }
#if OTHER_DOMAIN_VERSION
            if (e.PropertyName == nameof(ComparisonMapViewModelExtension.CanSetToleranceLimits))
            {
                // Tolerance colouring is only chosen when tolerance values can be shown; otherwise
                // the map falls back to expression colouring.
                SelectedComparisonMapViewModel.ColorMode = SelectedComparisonMapViewModel.CanShowToleranceValues ? ColorMode.Tolerance : ColorMode.Expression;
                NotifyOfPropertyChange(nameof(CanUseToleranceValue));
            }
            else if (e.PropertyName == nameof(SelectedComparisonMapViewModel.ColorMode))
            {
                // A new enum view model is created so the bound selection reflects the colour mode
                // set elsewhere.
                ColorModeViewModel = new EnumViewModel(typeof(ColorMode), SelectedComparisonMapViewModel.ColorMode, o => (ColorMode) o == SelectedComparisonMapViewModel.ColorMode);
            }
            else if (e.PropertyName == nameof(C3DModelTreePropertyViewModel.IsFrozen))
            {
                Busy = true;
            }
#endif
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            // A null argument is ignored; otherwise the project reference system shown may have
            // changed with the selection.
#if OTHER_DOMAIN_VERSION
            NotifyOfPropertyChange(nameof(ProjectReferenceSystem));
#endif
        }

        private void ResetMeasuredVariables()
        {
            SetMeasuredComparisonMapReference(null);
            UpdateSelectMeasuredFeatureFlyoutFilter();
            selectedFrustum = null;
        }

        private void ResetPlaneMethodVariables()
        {
            FirstPoint = null;
            SecondPoint = null;
            ThirdPoint = null;
            SelectedHorizontalPlaneHeight = double.NaN;

            // Both of these plane methods restore the non-inverted best-fit normal direction.
#if OTHER_DOMAIN_VERSION
            if (selectedPlaneMethod == ComparisonMapReferencePlaneKind.HorizontalAtHeight)
            {
                SelectedDirectionKind = ComparisonMapDirectionKind.BestFitPlaneNormal;
            }
            else if (selectedPlaneMethod == ComparisonMapReferencePlaneKind.BestFit)
            {
                SelectedDirectionKind = ComparisonMapDirectionKind.BestFitPlaneNormal;
            }
#endif
        }

        private void ResetReferenceVariables()
        {
            // Setting the property rather than the field so the plane method change is processed
            // like a user change before the references are cleared.
#if OTHER_DOMAIN_VERSION
            SelectedPlaneMethod = ComparisonMapReferencePlaneKind.HorizontalAtHeight;
#endif
            SetReferenceComparisonMapReference(null);
            invertDirection = false;
            UpdateSelectReferenceFeatureFlyoutFilter();
        }

        /// <summary>
        /// Filter for the measured input list. Only frustum, frustum pair, mesh and point cloud
        /// kinds can ever appear; every other kind is rejected.
        /// </summary>
        private bool SelectedMeasuredTypeFilter(object o)
        {
            var comparisonMapReferenceKind = (ComparisonMapReferenceKind) o;
            switch (comparisonMapReferenceKind)
            {
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferenceKind.Frustum:
                case ComparisonMapReferenceKind.FrustumPair:
                    {
                        // Frustum targets are only offered when the reference is not a mesh or
                        // point cloud; mesh and point cloud targets are always offered.
                        return selectedReferenceType != ComparisonMapReferenceKind.Mesh && selectedReferenceType != ComparisonMapReferenceKind.PointCloud;
                    }
#endif
                case ComparisonMapReferenceKind.Mesh:
                case ComparisonMapReferenceKind.PointCloud:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Filter for the reference input list: point sets, levels and frustum pairs are never
        /// offered, every other kind is.
        /// </summary>
        private bool SelectedReferenceTypeFilter(object o)
        {
            var comparisonMapReferenceKind = (ComparisonMapReferenceKind) o;
            switch (comparisonMapReferenceKind)
            {
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferenceKind.PointSets:
                    {
                        return false;
                    }
#endif
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferenceKind.Levels:
                    {
                        return false;
                    }
#endif
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferenceKind.FrustumPair:
                {
                    return false;
                }
#endif
                default:
                    {
                        return true;
                    }
            }
        }

        private void SetMeasuredComparisonMapReference(IEnumerable<IComparisonMapReference> comparisonMapReferences)
        {
            // Targets are replaced, not merged; passing null leaves the list empty. Nothing
            // happens when no comparison map is selected.
            selectedComparisonMapViewModel?.Targets.Clear();
            if (comparisonMapReferences != null)
            {
                selectedComparisonMapViewModel?.Targets.AddRange(comparisonMapReferences);
            }

            // The reference plane display is refreshed because it depends on the measured targets.
            UpdateReferencePlaneDisplay();
        }

        private void SetReferenceComparisonMapReference(
            IEnumerable<IComparisonMapReference> comparisonMapReferences)
        {
            selectedComparisonMapViewModel?.References.Clear();
            if (comparisonMapReferences != null)
            {
                selectedComparisonMapViewModel?.References.AddRange(comparisonMapReferences);
            }
        }

        private IPoint3 ToLocalGridPosition(IPoint3 point)
        {
            // Technical points are converted to local grid coordinates; any other point is
            // returned unchanged. A technical point without a full XYZ position gives null.
            var technicalPoint = point as ITechnicalPoint;
            if (technicalPoint != null)
            {
                if (technicalPoint.Position == null)
                {
                    return null;
                }
                if (!technicalPoint.Position.HasXYZ())
                {
                    return null;
                }
#if OTHER_DOMAIN_VERSION
                var position = new ExtendedTechnicalPoint(technicalPoint, documentContext.Perspective)?.LocalGridPosition;
#endif
#if OTHER_DOMAIN_VERSION
                return position;
#endif
            }
            return point;
        }

        private void UnInitializeLayer(IFeatureViewModel featureViewModel)
        {
            var layerPropertyViewModel = featureViewModel?.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel != null)
            {
                layerPropertyViewModel.PropertyChanged -= LayerSettingsChanged;
            }
        }

        private void UpdateComparisonMapDirection(ComparisonMapDirectionKind comparisonMapDirectionKind)
        {
            // Only the inverted best-fit normal maps to an inverted direction; every other kind
            // uses the default.
#if OTHER_DOMAIN_VERSION
            selectedComparisonMapViewModel.Direction = comparisonMapDirectionKind == ComparisonMapDirectionKind.InvertedBestFitPlaneNormal ? ComparisonMapDirection.Inverted : ComparisonMapDirection.Default;
#endif
        }

        /// <summary>
        /// Only acts in horizontal-at-height mode, where the first picked point alone fixes the
        /// plane height from its local grid Z.
        /// </summary>
        private void UpdateFirstPointComparisonMapReference()
        {
#if OTHER_DOMAIN_VERSION
            if (SelectedPlaneMethod != ComparisonMapReferencePlaneKind.HorizontalAtHeight)
            {
                return;
            }
#endif

            // Picking stops once the first point is taken, since this plane method needs no
            // further points.
            DeactivatePickPointHandler();
            var localGridPosition = ToLocalGridPosition(firstPoint);
            // A point with no usable local grid position keeps the previous height instead of
            // clearing it, so the height may still be NaN after a reset.
#if OTHER_DOMAIN_VERSION
            selectedHorizontalPlaneHeight = localGridPosition != null ? localGridPosition.Z : selectedHorizontalPlaneHeight;
#endif
            var comparisonMapReference = CreateComparisonMapReferenceForHorizontalPlane(selectedHorizontalPlaneHeight);
            // A null reference clears the reference list rather than leaving a stale plane in it.
            SetReferenceComparisonMapReference(comparisonMapReference != null ? new[] {comparisonMapReference} : null);
#if OTHER_DOMAIN_VERSION
            NotifyOfPropertyChange(nameof(CanCreatePlane));
#endif
            UpdateReferencePlaneDisplay();
        }

        private void UpdateMeasuredInputTypesDisplay()
        {
            if (MeasuredInputTypes == null)
            {
                return;
            }

            // Rebuilt rather than refreshed so the filter is re-evaluated against the current
            // reference type; a null list means the view model is not yet initialised and is left
            // alone.
            MeasuredInputTypes = new EnumViewModel(typeof(ComparisonMapReferenceKind), selectedMeasuredType, SelectedMeasuredTypeFilter);
            NotifyOfPropertyChange(nameof(MeasuredInputTypes));

            // The filter depends on the selected reference type, so the current measured type can
            // become invalid after a reference change; fall back to the first kind the new filter
            // still allows.
            if (!SelectedMeasuredTypeFilter(selectedMeasuredType))
            {
                SelectedMeasuredType = MeasuredInputTypes.Values.Select(x => (ComparisonMapReferenceKind) x.Value).FirstOrDefault(x => SelectedMeasuredTypeFilter(x));
            }
        }
    }
}
