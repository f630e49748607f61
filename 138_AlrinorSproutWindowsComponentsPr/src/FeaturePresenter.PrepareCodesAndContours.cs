using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter for the feature property viewer.
    /// </summary>
    internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Fills the code list, the by-code and by-layer style values and the layer choices for the
        /// selected feature. It returns early, leaving only the "no code" selection set, when the
        /// layer or the default layer cannot be found among the perspective's layers.
        /// </summary>
        private void PrepareFeatureCodes(IFeature entity)
        {
            // Reset first so an early return never leaves the code of a previously shown feature
            // selected.
            featureViewModel.SelectedCode = CodeInfoViewModel.NoCode;

            // A feature with no survey feature behind it is treated as user defined, which decides
            // below whether reference layers or the survey and thematic layers are offered.
#if OTHER_DOMAIN_VERSION
            bool isUserDefined = entity.SurveyFeature() == null;
#endif

            ShapeStyleFactory factory = ((ProjectPerspective)this.ActiveProject).ShapeStyleFactory;
            var layerFactory = ((ProjectPerspective)this.ActiveProject).LayerFactory;

            ILayer defaultLayer = layerFactory.GetDefaultLayer(entity);

#if OTHER_DOMAIN_VERSION
            ILayer layer = layerFactory.GetLayer(
                featureViewModel.Model,
                out LayerSource source);
#endif

            // Swap the looked-up layer for the matching instance held by the layer provider, so
            // that later identity comparisons against the layer view models succeed.
#if OTHER_DOMAIN_VERSION
            layer =
                ((ProjectPerspective)this.ActiveProject).LayerProvider.Layers.FirstOrDefault(
                    candidate => candidate == layer);
#endif

#if OTHER_DOMAIN_VERSION
            if (layer == null)
            {
                // Without a provider layer, fall back to the layer already chosen in the view
                // model, but only when the layer can be edited.
#if OTHER_DOMAIN_VERSION
                if (!IsLayerEditable || featureViewModel.Layer == null)
                {
                    return;
                }
#endif

#if OTHER_DOMAIN_VERSION
                layer = (Layer)((LayerViewModel)featureViewModel.Layer).Model;
#endif
            }
#endif

            // The default layer must also be known to the provider; otherwise nothing further is
            // prepared.
            defaultLayer =
                ((ProjectPerspective)this.ActiveProject).LayerProvider.Layers.FirstOrDefault(
                    candidate => candidate == defaultLayer);

            if (defaultLayer == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            featureViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
#endif
#if OTHER_DOMAIN_VERSION
            featureViewModel.ByLayerShadingColor = layer.Style.ShadingColor;
#endif
#if OTHER_DOMAIN_VERSION
            featureViewModel.ByLayerThickness = layer.Style.StrokeThickness;
#endif

#if OTHER_DOMAIN_VERSION
            featureViewModel.ByLayerLineStyle =
                layer.Style.StrokePattern;
#endif

            // A blank line style name falls back to the name derived from the stroke pattern.
#if OTHER_DOMAIN_VERSION
            featureViewModel.ByLayerLineStyleName =
                string.IsNullOrWhiteSpace(layer.Style.LineStyleName) ?
                    layer.Style.StrokePattern.GetPatternName() :
                    layer.Style.LineStyleName;
#endif

            ShapeStyleQueryResult shapeStyle;
            factory.GetShapeStyle(entity, out shapeStyle);

            featureViewModel.CodeInfo = shapeStyle.Default.CodeInfo;

            IShapeStyle codeStyle;
            // A layer-sourced code style is used only when it is present; otherwise the code's own
            // style applies, which may itself be null.
            if (shapeStyle.Default.CodeStyleSource == FeatureStyleSource.Layer &&
                shapeStyle.Default.CodeLayerStyle != null)
            {
                codeStyle = shapeStyle.Default.CodeLayerStyle;
            }
            else
            {
                codeStyle = shapeStyle.Default.CodeStyle;
            }

            if (codeStyle == null)
            {
                // With no code style, show empty colours, a thickness of 1 in display units and
                // pattern 0 with no name.
                featureViewModel.ByCodeStrokeColor = new Color();
                featureViewModel.ByCodeShadingColor = new Color();
#if OTHER_DOMAIN_VERSION
                featureViewModel.ByCodeThickness = ToDisplayThickness(1);
#endif
                featureViewModel.ByCodeLineStyle = 0;
                featureViewModel.ByCodeLineStyleName = null;
            }
            else
            {
                featureViewModel.ByCodeStrokeColor = codeStyle.StrokeColor;
                featureViewModel.ByCodeShadingColor = codeStyle.ShadingColor;
#if OTHER_DOMAIN_VERSION
                featureViewModel.ByCodeThickness = ToDisplayThickness(codeStyle.StrokeThickness);
#endif
                featureViewModel.ByCodeLineStyle = codeStyle.StrokePattern;

                // Only feature styles carry a line style name; any other style is named from its
                // stroke pattern.
#if OTHER_DOMAIN_VERSION
                featureViewModel.ByCodeLineStyleName =
                    codeStyle is IFeatureStyle featureStyle ?
                        (string.IsNullOrWhiteSpace(featureStyle.LineStyleName) ?
                        featureStyle.StrokePattern.GetPatternName() :
                        featureStyle.LineStyleName) :
                        codeStyle.StrokePattern.GetPatternName();
#endif
            }

            // The code list is built only once per view model; later calls keep the existing list,
            // selection, loose codes and style settings.
            if (featureViewModel.AvailableCodes == null)
            {
                // Only the first code instance decides the selected code.
                var codeInstance = ((IFeature)featureViewModel).CodeInstances?.FirstOrDefault();

                // "No code" always stays first, ahead of the naturally sorted codes.
                var availableCodes = new List<object>
                                     {
                                         CodeInfoViewModel.NoCode
                                     };
                featureViewModel.AvailableCodes = availableCodes;

                // Lines and areas have their own code sets; every other feature type uses the
                // general feature codes.
                if (entity is ILine)
                {
#if OTHER_DOMAIN_VERSION
                    availableCodes.AddRange(
                        CodeViewModelProvider.Instance.LineCodes.OrderBy(
                            c => c.Code,
                            NaturalComparer.Instance));
#endif
                }
                else if (entity is IArea)
                {
#if OTHER_DOMAIN_VERSION
                    availableCodes.AddRange(
                        CodeViewModelProvider.Instance.AreaCodes.OrderBy(
                            c => c.Code,
                            NaturalComparer.Instance));
#endif
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    availableCodes.AddRange(
                        CodeViewModelProvider.Instance.FeatureCodes.OrderBy(
                            c => c.Code,
                            NaturalComparer.Instance));
#endif
                }

                if (codeInstance == null)
                {
                    featureViewModel.SelectedCode = CodeInfoViewModel.NoCode;
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    featureViewModel.SelectedCode =
                        featureViewModel.AvailableCodes.FirstOrDefault(
                            code => (code as CodeInfoViewModel)?.CodeId == codeInstance.CodeId);
#endif

                    // A code instance whose id is not among the offered codes is appended as its
                    // own entry, so the selection never ends up null.
                    if (featureViewModel.SelectedCode == null)
                    {
                        var added = new CodeInfoViewModel(
                            codeInstance.CodeId);
                        featureViewModel.AvailableCodes.Add(added);

                        featureViewModel.SelectedCode = added;
                    }
                }

                looseCodes = CodeInfoViewModel.GetLooseCodes(
                    codeInstance,
                    (CodeInfoViewModel)featureViewModel.SelectedCode);

                SetStrokeColor(featureViewModel, shapeStyle);
                SetShadingColor(featureViewModel, shapeStyle);
                SetStrokeThickness(featureViewModel, shapeStyle);
#if OTHER_DOMAIN_VERSION
                SetLineStyle(featureViewModel, shapeStyle);
#endif
            }

            surveyLayer = new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer);

            // Notifications stay off while the list is rebuilt and are raised once by the refresh
            // below.
            featureViewModel.Layers.IsNotifying = false;
            featureViewModel.Layers.Clear();

#if OTHER_DOMAIN_VERSION
            if (isUserDefined)
            {
                var entityDataSource = entity.DataSource();

                if (entityDataSource == null)
                {
                    featureViewModel.Layers.AddRange(
                        LayerViewModelProvider.Instance.ReferenceLayers.ToList());
                }
                else
                {
                    // When the feature has a data source, only reference layers from that same
                    // source are offered.
#if OTHER_DOMAIN_VERSION
                    featureViewModel.Layers.AddRange(
                        LayerViewModelProvider.Instance.ReferenceLayers
                            .Where(candidate => candidate.DataSource == entityDataSource)
                            .ToList());
#endif
                }

                // If no reference layer matches, the survey default layer is offered so the list
                // is never empty.
                if (featureViewModel.Layers.Count == 0)
                {
                    featureViewModel.Layers.Add(surveyLayer);
                }
            }
            else
            {
                featureViewModel.Layers.Add(surveyLayer);

                // The feature's own reference layer is added only when the layer can be edited; it
                // follows the survey layer and comes before the thematic layers.
#if OTHER_DOMAIN_VERSION
                if (IsLayerEditable && layer.IsReference)
                {
                    featureViewModel.Layers.Add(
                        new LayerViewModelProvider.LayerPropertyViewModel(layer));
                }
#endif

                featureViewModel.Layers.AddRange(
                    LayerViewModelProvider.Instance.ThematicLayers.ToList());
            }
#endif

            featureViewModel.Layers.IsNotifying = true;
            featureViewModel.Layers.Refresh();

            // Select the entry wrapping the resolved layer, falling back to the survey default
            // layer when the list has none.
#if OTHER_DOMAIN_VERSION
            featureViewModel.Layer =
                featureViewModel.Layers
                    .OfType<LayerViewModelProvider.LayerPropertyViewModel>()
                    .FirstOrDefault(candidate => candidate.Layer == layer) ?? surveyLayer;
#endif

#if OTHER_DOMAIN_VERSION
            KeepChangeStatusOnContours(featureViewModel);
#endif
        }

        private void PrepareContours()
        {
            // Only surfaces that have contours are prepared.
            if(featureViewModel is SurfaceViewModel surface)
            {
                if (!surface.HasContours())
                {
                    return;
                }

                // The by-layer contour settings are prepared before any minor or major contour.
                PrepareContourByLayer(surface);

                // The other contours are only available if the surface provides native contours
                if (surface.HasNativeContours())
                {
                    // The major contour
#if OTHER_DOMAIN_VERSION
                    var major = surface.Contours.FirstOrDefault(
                        contour => contour.ContourType == ContourType.Major);
#endif

                    // The minor contour
#if OTHER_DOMAIN_VERSION
                    var minor = surface.Contours.FirstOrDefault(
                        contour => contour.ContourType == ContourType.Minor);
#endif

#if OTHER_DOMAIN_VERSION
                    if (minor != null)
                    {
                        // The minor contour is prepared before the major one.
                        PrepareMinorContour(minor, surface);
                    }
#endif

#if OTHER_DOMAIN_VERSION
                    if (major != null)
                    {
                        PrepareMajorContour(major, surface);
                    }
#endif
                }
                else
                {
                    // The first minor contour
                    var firstMinor = surface.Contours[0];

                    if (firstMinor != null)
                    {
                        PrepareMinorContour(firstMinor, surface);
                    }
                }
            }
        }
    }
}
