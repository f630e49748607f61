/*
 * Pushes edits made in a feature's property view model back into the feature's layer source and
 * into the style picker and style of a surface's major and minor contours. The layer step asks the
 * active project's layer factory which layer it would resolve by default, and uses that answer to
 * choose Default or Automatic as the view model's layer source. Both contour methods follow one
 * pattern for color, thickness and line style. A Selection choice switches the contour's picker to
 * Selection only when needed. Any other choice switches it to Feature and copies the view model's
 * selected value into the contour style.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
    {
        private void ApplyLayerChanges()
        {
            // feature is the same object as the view model, viewed through IFeature, so the Layer
            // comparison below reads its IFeature.Layer against its own Layer property.
            var feature = (IFeature)this.featureViewModel;
            var resolvedSource = default(LayerSource);
            var resolvedCodeInfo = default(CodeInfo);

            // Verify feature layer info.
            var layer = ((LayerFactory)this.ActiveProject.LayerFactory).GetLayer(
                feature,
                LayerSource.Default,
                out resolvedSource,
                out resolvedCodeInfo);

            // With no layer set on the view model, only LayerSource is corrected: Default when the
            // factory's default pick is a predefined layer, Automatic otherwise; the method then
            // stops.
            if (this.featureViewModel.Layer == null)
            {
                if (layer is IPredefinedLayer)
                {
                    if (this.featureViewModel.LayerSource != LayerSource.Default)
                    {
                        this.featureViewModel.LayerSource = LayerSource.Default;
                    }
                }
                else if (this.featureViewModel.LayerSource != LayerSource.Automatic)
                {
                    this.featureViewModel.LayerSource = LayerSource.Automatic;
                }

                return;
            }

            // When the view model holds a layer that differs from the factory's default pick, both
            // Layer and LayerSource are left as they are.
            if (!this.featureViewModel.Layer.IsIdentical(layer))
            {
                return;
            }

            // Each property here is written only when its value differs, so a repeated call on
            // unchanged state assigns nothing.
            if (!object.Equals(this.featureViewModel.Layer, feature.Layer))
            {
                this.featureViewModel.Layer = feature.Layer;
            }

            if (this.featureViewModel.LayerSource != LayerSource.Default)
            {
                this.featureViewModel.LayerSource = LayerSource.Default;
            }
        }

        private void ApplyMajorContourChanges(IContour contour)
        {
            // Only surface view models carry contour settings; any other view model makes this
            // method do nothing.
            var contourModel = this.featureViewModel as SurfaceViewModel;
            if (contourModel == null)
            {
                return;
            }

            // hasStylePicker is captured once, before any picker is created. When the color step
            // creates a picker, the thickness and line style steps still decide from queryResult
            // rather than from that new picker.
            var hasStylePicker = contour.StylePicker != null;
            // queryResult is filled only when the contour has no picker. When it has one, the ||
            // checks below short-circuit, so queryResult.Default is never read.
            var queryResult = new ShapeStyleQueryResult();
            if (!hasStylePicker)
            {
                // Get shape style and compare with selection.
                this.ActiveProject.ShapeStyleFactory.GetShapeStyle(contour, out queryResult);
            }

            // Update color source.
            if ((SelectorValueSource)contourModel.MajorContourColorValueSource == SelectorValueSource.Selection)
            {
                // Example: a contour without a picker whose default style already comes from
                // Selection needs no change, so no picker is created. If it had a picker, or its
                // default came from elsewhere, a picker is ensured and its source set to
                // Selection.
                if (hasStylePicker || queryResult.Default.FeatureStyleSource != FeatureStyleSource.Selection)
                {
                    this.EnsureContourStylePickerCreated(contour);
                    contour.StylePicker.StrokeColorSource = FeatureStyleSource.Selection;
                }
            }
            else
            {
                // Any value source other than Selection means the feature owns the value: the
                // picker source becomes Feature and the selected color is copied into a style
                // created on demand.
                this.EnsureContourStylePickerCreated(contour);
                contour.StylePicker.StrokeColorSource = FeatureStyleSource.Feature;
                this.EnsureContourStyleCreated(contour);
                contour.Style.StrokeColor = contourModel.SelectedMajorContourColor;
            }

            // Update thickness source.
            if ((SelectorValueSource)contourModel.MajorContourThicknessValueSource == SelectorValueSource.Selection)
            {
                // Same rule as for color, applied to stroke thickness.
                if (hasStylePicker || queryResult.Default.FeatureStyleSource != FeatureStyleSource.Selection)
                {
                    this.EnsureContourStylePickerCreated(contour);
                    contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Selection;
                }
            }
            else
            {
                // The picker and the style are both ensured before being written, because either
                // may still be null at this point.
                this.EnsureContourStylePickerCreated(contour);
                contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Feature;
                this.EnsureContourStyleCreated(contour);
                contour.Style.StrokeThickness = contourModel.SelectedMajorContourThickness;
            }

            // Update line style source.
            if ((SelectorValueSource)contourModel.MajorContourLineStyleValueSource == SelectorValueSource.Selection)
            {
                // Same rule again for the stroke pattern, which holds the selected line style.
                if (hasStylePicker || queryResult.Default.FeatureStyleSource != FeatureStyleSource.Selection)
                {
                    this.EnsureContourStylePickerCreated(contour);
                    contour.StylePicker.StrokePatternSource = FeatureStyleSource.Selection;
                }
            }
            else
            {
                this.EnsureContourStylePickerCreated(contour);
                contour.StylePicker.StrokePatternSource = FeatureStyleSource.Feature;
                this.EnsureContourStyleCreated(contour);
                contour.Style.StrokePattern = contourModel.SelectedMajorContourLineStyle;
            }
        }

        private void ApplyMinorContourChanges(IContour contour)
        {
            // Mirrors the major-contour method step for step, but reads the Minor properties of
            // the surface view model.
            var contourModel = this.featureViewModel as SurfaceViewModel;
            if (contourModel == null)
            {
                return;
            }

            // As in the major-contour method, this flag is not refreshed after a picker is created
            // further down.
            var hasStylePicker = contour.StylePicker != null;
            var queryResult = new ShapeStyleQueryResult();
            if (!hasStylePicker)
            {
                // Get shape style and compare with selection.
                this.ActiveProject.ShapeStyleFactory.GetShapeStyle(contour, out queryResult);
            }

            // Update color source.
            if ((SelectorValueSource)contourModel.MinorContourColorValueSource == SelectorValueSource.Selection)
            {
                // A contour with no picker whose resolved default already comes from Selection is
                // left untouched.
                if (hasStylePicker || queryResult.Default.FeatureStyleSource != FeatureStyleSource.Selection)
                {
                    this.EnsureContourStylePickerCreated(contour);
                    contour.StylePicker.StrokeColorSource = FeatureStyleSource.Selection;
                }
            }
            else
            {
                // Copies the selected minor color into the contour style after switching the
                // picker source to Feature.
                this.EnsureContourStylePickerCreated(contour);
                contour.StylePicker.StrokeColorSource = FeatureStyleSource.Feature;
                this.EnsureContourStyleCreated(contour);
                contour.Style.StrokeColor = contourModel.SelectedMinorContourColor;
            }

            // Update thickness source.
            if ((SelectorValueSource)contourModel.MinorContourThicknessValueSource == SelectorValueSource.Selection)
            {
                if (hasStylePicker || queryResult.Default.FeatureStyleSource != FeatureStyleSource.Selection)
                {
                    this.EnsureContourStylePickerCreated(contour);
                    contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Selection;
                }
            }
            else
            {
                this.EnsureContourStylePickerCreated(contour);
                contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Feature;
                this.EnsureContourStyleCreated(contour);
                contour.Style.StrokeThickness = contourModel.SelectedMinorContourThickness;
            }

            // Update line style source.
            if ((SelectorValueSource)contourModel.MinorContourLineStyleValueSource == SelectorValueSource.Selection)
            {
                if (hasStylePicker || queryResult.Default.FeatureStyleSource != FeatureStyleSource.Selection)
                {
                    this.EnsureContourStylePickerCreated(contour);
                    contour.StylePicker.StrokePatternSource = FeatureStyleSource.Selection;
                }
            }
            else
            {
                // The line style step runs last, so its picker may already have been created by
                // the color or thickness step above.
                this.EnsureContourStylePickerCreated(contour);
                contour.StylePicker.StrokePatternSource = FeatureStyleSource.Feature;
                this.EnsureContourStyleCreated(contour);
                contour.Style.StrokePattern = contourModel.SelectedMinorContourLineStyle;
            }
        }
    }
}
