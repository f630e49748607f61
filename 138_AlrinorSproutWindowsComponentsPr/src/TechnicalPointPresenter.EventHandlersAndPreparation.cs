using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Stakeout.Applications;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer {
    internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs> {
        IEnumerable<PropertyDefinition> GetExtraLinePropertyDefinitions() {
            return new List<PropertyDefinition> {
                GetPropertyDefinition(PropertyDefinitionKeys.Chainage),
                GetPropertyDefinition(PropertyDefinitionKeys.PlanimetricDistance),
                GetPropertyDefinition(PropertyDefinitionKeys.Radius),
                GetPropertyDefinition(PropertyDefinitionKeys.Direction),
                GetPropertyDefinition(PropertyDefinitionKeys.Bearing),
                GetPropertyDefinition(PropertyDefinitionKeys.VerticalAngle)
            };
        }

        IEnumerable<PropertyDefinition> GetExtraDTMPropertyDefinitions() {
            return new List<PropertyDefinition> {
                GetPropertyDefinition(PropertyDefinitionKeys.SlopeDistance),
                GetPropertyDefinition(PropertyDefinitionKeys.AspectAngle),
                GetPropertyDefinition(PropertyDefinitionKeys.GradientPercent),
                GetPropertyDefinition(PropertyDefinitionKeys.FallAngle),
                GetPropertyDefinition(PropertyDefinitionKeys.FallPercent)
            };
        }

        void LayerSettingsChanged(object sender, EventArgs e) {
            var settings = sender as LayerViewModelProvider.LayerPropertyViewModel;
            // Events from any other sender type are ignored.
            if (settings == null) return;

            var layer = settings.Layer;
            // The layer is updated from the edited settings before saving. Only this one layer is
            // passed to SaveChanges.
#if OTHER_DOMAIN_VERSION
            layer.RefreshFrom(settings);

            ((LayerProvider)this.ActiveProject).SaveChanges(null, new List<ILayer> { layer }, null);
#endif
        }

        void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e) {
            var point = technicalPointViewModel != null ? technicalPointViewModel.AbstractPoint as IAbstractPointViewModel : null;
            if (point == null) return;

            // Only a change of CodeInfo triggers the work below. The layer is refreshed before the
            // code instances are rebuilt.
            if (!string.Equals(e.PropertyName, PropertyDefinitionKeys.CodeInfo)) return;

            RefreshLayer();

#if OTHER_DOMAIN_VERSION
            var codeInfo = (CodeInfoViewModel)point.CodeInfo;
            if (codeInfo != null && codeInfo != CodeInfoViewModel.NoCode) {
                // An empty or missing instance list gets one instance named after the new code.
                // Existing instances are kept, so a code change does not overwrite attributes that
                // were already entered.
                if (point.CodeInstances == null || point.CodeInstances.Count == 0) {
                    point.CodeInstances = new List<ICodeInstance> { point.TryBoxAdditional<ICodeInstance>(new CodeInstance(codeInfo.Name)) };
                }
                var info = codeInfo.CodeInfo;
                var codeEx = info == null ? null : info.Additional;
                // Attributes are pruned and fixed values applied only when the code carries
                // additional data. Pruning runs first so the fixed attributes are applied to the
                // trimmed set.
                if (codeEx != null) {
                    CodeInstance.PruneAttributes(codeInfo.CodeInfo.Code, point.CodeInstance, looseCodes);
                    CodeInstance.ApplyFixedAttributes(codeInfo.CodeInfo.Code, point.CodeInstance);
                }
            }
#endif

            // These notifications run even for NoCode or a null code, so the display text and code
            // rows always follow the change.
            point.NotifyOfPropertyChange(PropertyDefinitionKeys.CodeInstance);
            point.NotifyOfPropertyChange(PropertyDefinitionKeys.DisplayText);
#if OTHER_DOMAIN_VERSION
            point.RefreshCodeProperties();
#endif
            UpdateBlockVisibility();
        }

        void OnCoordinateQualityKindChanged(object sender, EventArgs e) {
            UpdatePositionQualityDisplay();
        }

        void OnExtendedPositionModified(object sender, PropertyChangedEventArgs e) {

            if (technicalPointViewModel == null) return;
            // The extended point depends on the current Perspective. Validation runs only when
            // both the extended point and its position exist.
            var extendedTechnicalPoint = technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
            if (extendedTechnicalPoint == null) return;
            var position = extendedTechnicalPoint.Position;
            if (position == null) return;

            ValidateLocalCoordinateReferenceSystem();
        }

        void OnLocalDisplayChanged(object sender, EventArgs e) {
            // The position display is enabled according to the local-system flag. Any change to it
            // goes through the same display object as the WGS84 handler.
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.Position.Display.IsEnabled = technicalPointViewModel.CoordinateDisplayManager.IsLocalSystemCoordinateDisplayEnabled;
#endif
        }

        void OnQualityKindChanged(object sender, EventArgs e) {
            UpdatePositionQualityDisplay();
        }

        void OnWgs84DisplayChanged(object sender, EventArgs e) {
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.Position.Display.IsEnabled = technicalPointViewModel.CoordinateDisplayManager.IsWgs84CoordinateDisplayEnabled;
#endif
        }

        void PrepareAnnotations() {
            // When the extended point info is unavailable, the annotation fields keep their
            // current values.
#if OTHER_DOMAIN_VERSION
            var pointInfo = technicalPointViewModel.TryCreateExtended<IPointInfo>();
            if (pointInfo != null) {
                technicalPointViewModel.Annotation1 = pointInfo.Annotation1;
                technicalPointViewModel.Annotation2 = pointInfo.Annotation2;
                technicalPointViewModel.Annotation3 = pointInfo.Annotation3;
                // The fourth annotation is shown as the user notes.
                technicalPointViewModel.UserNotes = pointInfo.Annotation4;
                technicalPointViewModel.Description = pointInfo.Description;
            }
#endif
        }

        void PrepareStakeoutProperties(TechnicalPointViewModel viewModel) {
            if (viewModel == null) return;
            // The first stakeout application linked to this point is kept in a field even when no
            // matching survey result exists below.
            stakeoutApplication = DocumentContext.QueryCache.TechnicalPointToStakeoutApplication[viewModel].FirstOrDefault();
            if (stakeoutApplication == null) return;

            IPointSurveyResult surveyResult = null;
            IStakeoutParameter param = null;
            if (stakeoutApplication.Results != null) {
                surveyResult = stakeoutApplication.Results.OfType<IPointSurveyResult>().FirstOrDefault(it => it.TechnicalPoint == viewModel);
                param = stakeoutApplication.Parameter;
            }
            // Without a result for this exact point there is nothing to show, so the view model
            // keeps its previous stakeout result.
            if (surveyResult == null) return;

            var stakeoutResult = technicalPointViewModel.TryBoxAdditional<IStakeoutResult>(surveyResult) as StakeoutResultViewModel;
            viewModel.StakeoutResult = stakeoutResult;

            var p = stakeoutResult as PointStakeoutResultViewModel;
#if OTHER_DOMAIN_VERSION
            if (p != null) {
                var result = surveyResult as IPointStakeoutResult;
                if (result != null) p.FeatureId = result.Name;

                var subgradeResult = result as IReferenceLineStakeoutResult;
                // Worked example: a subgrade result with Count 2 gives "-" + the Subgrade resource
                // + " 3", so the label shows Count + 1. A null result or a Count of zero or less
                // gives an empty suffix.
                var itemIndex = subgradeResult == null || subgradeResult.Count <= 0 ? "" : string.Concat("-", Resources.Subgrade, " ", subgradeResult.Count + 1);

                if (param != null) {
                    // A DTM-height result ends here, so no reference feature, line or arc label
                    // and no road parameter is applied to it. Without a DTM name the label stays
                    // as the result name.
                    if (result != null && result.UseDTMHeight) {
                        if (!string.IsNullOrWhiteSpace(result.DtmName)) p.FeatureId = string.Concat(p.FeatureId, "-", Resources.Dtm, " ", result.DtmName);
                        return;
                    }

                    var referenceFeature = param as IStakeoutReferenceFeatureParameter;
                    if (referenceFeature != null) {
                        // A missing reference feature clears the label to an empty string rather
                        // than keeping the point result name assigned above.
                        p.FeatureId = referenceFeature.ReferenceFeature == null ? "" : string.IsNullOrEmpty(itemIndex) ? referenceFeature.ReferenceFeature.FeatureId : referenceFeature.ReferenceFeature.FeatureId + itemIndex;
                        return;
                    }

                    var lineParameter = param as IStakeoutLineSegmentParameter;
                    if (lineParameter != null) {
                        p.FeatureId = string.IsNullOrEmpty(itemIndex) ? lineParameter.FeatureId : lineParameter.FeatureId + itemIndex;
                        return;
                    }

                    var arcParameter = param as IStakeoutArcParameter;
                    if (arcParameter != null) p.FeatureId = string.IsNullOrEmpty(itemIndex) ? arcParameter.PointName : arcParameter.PointName + itemIndex;
                }
            }
#endif

            // Only the road result view model takes the parameter. It is reached only when the
            // point result branch above did not return, and it needs a parameter from the
            // application.
            var roadResult = stakeoutResult as RoadSurveyResultViewModel;
            if (roadResult == null || param == null) return;
#if OTHER_DOMAIN_VERSION
            roadResult.Parameter = roadResult.TryBoxAdditional<IStakeoutRoadParameter>(param) as StakeoutRoadParameterViewModel;
#endif
        }
    }
}
