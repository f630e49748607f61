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
            bool isUserDefined = entity.SurveyFeature() == null;

            ShapeStyleFactory factory = ((ProjectPerspective)WorkingPerspective).ShapeStyleFactory;
            var layerFactory = ((ProjectPerspective)WorkingPerspective).LayerFactory;

            ILayer defaultLayer = layerFactory.GetDefaultLayer(entity);

            ILayer layer = layerFactory.GetLayer(
                featureViewModel.Model,
                out LayerSource source);

            // Swap the looked-up layer for the matching instance held by the layer provider, so
            // that later identity comparisons against the layer view models succeed.
            layer =
                ((ProjectPerspective)WorkingPerspective).LayerProvider.Layers.FirstOrDefault(
                    candidate => candidate == layer);

            if (layer == null)
            {
                // Without a provider layer, fall back to the layer already chosen in the view
                // model, but only when the layer can be edited.
                if (!IsLayerEditable || featureViewModel.Layer == null)
                {
                    return;
                }

                layer = (Layer)((LayerViewModel)featureViewModel.Layer).Model;
            }

            // The default layer must also be known to the provider; otherwise nothing further is
            // prepared.
            defaultLayer =
                ((ProjectPerspective)WorkingPerspective).LayerProvider.Layers.FirstOrDefault(
                    candidate => candidate == defaultLayer);

            if (defaultLayer == null)
            {
                return;
            }

            featureViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
            featureViewModel.ByLayerShadingColor = layer.Style.ShadingColor;
            featureViewModel.ByLayerThickness = layer.Style.StrokeThickness;

            featureViewModel.ByLayerLineStyle =
                layer.Style.StrokePattern;

            // A blank line style name falls back to the name derived from the stroke pattern.
            featureViewModel.ByLayerLineStyleName =
                string.IsNullOrWhiteSpace(layer.Style.LineStyleName) ?
                    layer.Style.StrokePattern.GetPatternName() :
                    layer.Style.LineStyleName;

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
                featureViewModel.ByCodeThickness = ToDisplayThickness(1);
                featureViewModel.ByCodeLineStyle = 0;
                featureViewModel.ByCodeLineStyleName = null;
            }
            else
            {
                featureViewModel.ByCodeStrokeColor = codeStyle.StrokeColor;
                featureViewModel.ByCodeShadingColor = codeStyle.ShadingColor;
                featureViewModel.ByCodeThickness = ToDisplayThickness(codeStyle.StrokeThickness);
                featureViewModel.ByCodeLineStyle = codeStyle.StrokePattern;

                // Only feature styles carry a line style name; any other style is named from its
                // stroke pattern.
                featureViewModel.ByCodeLineStyleName =
                    codeStyle is IFeatureStyle featureStyle ?
                        (string.IsNullOrWhiteSpace(featureStyle.LineStyleName) ?
                        featureStyle.StrokePattern.GetPatternName() :
                        featureStyle.LineStyleName) :
                        codeStyle.StrokePattern.GetPatternName();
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
                    availableCodes.AddRange(
                        CodeViewModelProvider.Instance.LineCodes.OrderBy(
                            c => c.Code,
                            NaturalComparer.Instance));
                }
                else if (entity is IArea)
                {
                    availableCodes.AddRange(
                        CodeViewModelProvider.Instance.AreaCodes.OrderBy(
                            c => c.Code,
                            NaturalComparer.Instance));
                }
                else
                {
                    availableCodes.AddRange(
                        CodeViewModelProvider.Instance.FeatureCodes.OrderBy(
                            c => c.Code,
                            NaturalComparer.Instance));
                }

                if (codeInstance == null)
                {
                    featureViewModel.SelectedCode = CodeInfoViewModel.NoCode;
                }
                else
                {
                    featureViewModel.SelectedCode =
                        featureViewModel.AvailableCodes.FirstOrDefault(
                            code => (code as CodeInfoViewModel)?.CodeId == codeInstance.CodeId);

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
                SetLineStyle(featureViewModel, shapeStyle);
            }

            surveyLayer = new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer);

            // Notifications stay off while the list is rebuilt and are raised once by the refresh
            // below.
            featureViewModel.Layers.IsNotifying = false;
            featureViewModel.Layers.Clear();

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
                    featureViewModel.Layers.AddRange(
                        LayerViewModelProvider.Instance.ReferenceLayers
                            .Where(candidate => candidate.DataSource == entityDataSource)
                            .ToList());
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
                if (IsLayerEditable && layer.IsReference)
                {
                    featureViewModel.Layers.Add(
                        new LayerViewModelProvider.LayerPropertyViewModel(layer));
                }

                featureViewModel.Layers.AddRange(
                    LayerViewModelProvider.Instance.ThematicLayers.ToList());
            }

            featureViewModel.Layers.IsNotifying = true;
            featureViewModel.Layers.Refresh();

            // Select the entry wrapping the resolved layer, falling back to the survey default
            // layer when the list has none.
            featureViewModel.Layer =
                featureViewModel.Layers
                    .OfType<LayerViewModelProvider.LayerPropertyViewModel>()
                    .FirstOrDefault(candidate => candidate.Layer == layer) ?? surveyLayer;

            KeepChangeStatusOnContours(featureViewModel);
        }

        private void PrepareContours()
        {
            // Only surfaces that have contours are prepared.
            if(featureViewModel is SurfaceViewModel surface)
            {
                if (!surface.HasContours)
                {
                    return;
                }

                // The by-layer contour settings are prepared before any minor or major contour.
                PrepareContourByLayer(surface);

                // The other contours are only available if the surface provides native contours
                if (surface.HasNativeContours())
                {
                    // The major contour
                    var major = surface.Contours.FirstOrDefault(
                        contour => contour.ContourType == ContourType.Major);

                    // The minor contour
                    var minor = surface.Contours.FirstOrDefault(
                        contour => contour.ContourType == ContourType.Minor);

                    if (minor != null)
                    {
                        // The minor contour is prepared before the major one.
                        PrepareMinorContour(minor, surface);
                    }

                    if (major != null)
                    {
                        PrepareMajorContour(major, surface);
                    }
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
