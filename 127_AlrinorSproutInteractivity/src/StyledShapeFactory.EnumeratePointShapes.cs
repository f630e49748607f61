/*
 * Lazily builds the text labels shown for one technical point, one per visible predefined overlay,
 * in a fixed order: point id, first code id, planar ordinates, height, first code's attribute
 * values, then annotations. A label is yielded only when its overlay is visible and its text is
 * non-empty or, for numeric labels, not NaN. Each label is anchored at localPosition, shifted
 * sideways by that overlay's OffsetX, stroked with its BrushColor and tagged with the object
 * reference and overlay layer. Ordinates and height come from ordinateProvider for the point's
 * DataSource. Nothing runs until the sequence is enumerated, and each enumeration recomputes every
 * label.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Default <see cref="IStyledShapeFactory"/> implementation.
    /// </summary>
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// Enumerates all Shapes for a technical point and its Ordinates
        /// </summary>
        /// <returns>List of styled shapes</returns>
        private IEnumerable<LayeredStyledShape> EnumeratePointShapes(
            IObjectReference objectReference,
            ITechnicalPoint technicalPoint,
            IPosition localPosition)
        {
            // The id and code-id labels need both an abstract point and XY on the technical point,
            // while the later labels test localPosition instead, so they can still appear when
            // there is no abstract point.
            IAbstractPoint abstractPoint = technicalPoint.AbstractPoint;
            if (abstractPoint != null && technicalPoint.HasXY())
            {
                string id = (string)abstractPoint.PointId;

                // The predefined overlay both switches its label on or off and supplies the style
                // and offset used to draw it.
                if (this.predefinedOverlays.PointId.IsVisible)
                {
                    // PointId display
                    if (!string.IsNullOrEmpty(id))
                    {
                        var predefinedOverlayLayer = this.predefinedOverlays.PointId;

                        // The vertical offset is always zero, so all labels share the anchor point
                        // and are told apart only by each overlay's OffsetX.
                        Text shape = new Text(
                            id,
                            localPosition,
                            new Vector2D(
                                predefinedOverlayLayer.OverlayStyle.OffsetX,
                                0));
                        ShapeStyle style = new ShapeStyle()
                        {
                            StrokeColor = predefinedOverlayLayer.OverlayStyle.BrushColor
                        };
                        // Passing objectReference with the overlay layer ties the label to the
                        // object it describes and the layer it is drawn on.
                        LayeredStyledShape layeredShape = new LayeredStyledShape(
                            objectReference,
                            shape,
                            style,
                            predefinedOverlayLayer);
                        yield return layeredShape;
                    }
                }

                // An empty CodeInstances collection gets past this check, but FirstOrDefault then
                // gives null and the null-conditional leaves codeId null, so no label is made.
                if (this.predefinedOverlays.PointCodeId.IsVisible &&
                    abstractPoint.CodeInstances != null)
                {
                    // PointCodeId display
                    var codeId = abstractPoint.CodeInstances.FirstOrDefault()?.CodeId;

                    // Only the first code instance is shown; any further instances are ignored by
                    // this label.
                    string text = codeId;
                    if (!string.IsNullOrEmpty(text))
                    {
                        var predefinedOverlayLayer = this.predefinedOverlays.PointCodeId;

                        Text shape = new Text(
                            text,
                            localPosition,
                            new Vector2D(
                                predefinedOverlayLayer.OverlayStyle.OffsetX,
                                0));
                        ShapeStyle style = new ShapeStyle()
                        {
                            StrokeColor = predefinedOverlayLayer.OverlayStyle.BrushColor
                        };
                        LayeredStyledShape layeredShape = new LayeredStyledShape(
                            objectReference,
                            shape,
                            style,
                            predefinedOverlayLayer);
                        yield return layeredShape;
                    }
                }
            }

            // This label depends on localPosition having XY, not on the technical point, so it can
            // appear even when the id labels above were skipped.
            if (this.predefinedOverlays.Position.IsVisible && localPosition.HasXY())
            {
                // Actual point display
                double ordinate1;
                double ordinate2;
                // The provider turns the position into two ordinates for the point's data source;
                // a NaN in either one means no ordinate label.
                this.ordinateProvider.GetOrdinates(
                    technicalPoint.DataSource,
                    localPosition,
                    out ordinate1,
                    out ordinate2);

                if (!double.IsNaN(ordinate1) && !double.IsNaN(ordinate2))
                {
                    // The resource format string is filled in the current UI culture with the
                    // provider's short headers, each followed by its formatted distance.
                    string text = string.Format(
                        CultureInfo.CurrentUICulture,
                        Resources.OrdinatesForDisplay,
                        this.ordinateProvider.FirstHeaderShort,
                        this.ToFormattedDistance(ordinate1, true),
                        this.ordinateProvider.SecondHeaderShort,
                        this.ToFormattedDistance(ordinate2, true));
                    var predefinedOverlayLayer = this.predefinedOverlays.Position;

                    Text shape = new Text(
                        text,
                        localPosition,
                        new Vector2D(
                            predefinedOverlayLayer.OverlayStyle.OffsetX,
                            0));
                    ShapeStyle style = new ShapeStyle()
                    {
                        StrokeColor = predefinedOverlayLayer.OverlayStyle.BrushColor
                    };
                    LayeredStyledShape layeredShape = new LayeredStyledShape(
                        objectReference,
                        shape,
                        style,
                        predefinedOverlayLayer);
                    yield return layeredShape;
                }
            }

            // The height label needs only a Z value on localPosition and is independent of the
            // ordinate label above.
            if (this.predefinedOverlays.Height.IsVisible)
            {
                // Height display
                if (localPosition.HasZ())
                {
                    // A NaN third value from the provider suppresses the label, the same way NaN
                    // ordinates do.
                    var height = this.ordinateProvider.GetThirdValue(technicalPoint.DataSource, localPosition);
                    if (!double.IsNaN(height))
                    {
                        var predefinedOverlayLayer = this.predefinedOverlays.Height;
                        var text = string.Format(
                            CultureInfo.CurrentUICulture,
                            Resources.AbsoluteHeightForDisplay,
                            this.ordinateProvider.ThirdHeader,
                            this.ToFormattedDistance(height, true));
                        Text shape = new Text(
                            text,
                            localPosition,
                            new Vector2D(
                                predefinedOverlayLayer.OverlayStyle.OffsetX,
                                0));
                        ShapeStyle style = new ShapeStyle()
                        {
                            StrokeColor =
                                predefinedOverlayLayer.OverlayStyle.BrushColor
                        };
                        LayeredStyledShape layeredShape = new LayeredStyledShape(
                            objectReference,
                            shape,
                            style,
                            predefinedOverlayLayer);
                        yield return layeredShape;
                    }
                }
            }

            // The null-conditional is needed here because, unlike the first block, this one is
            // reached even when abstractPoint is null.
            if (this.predefinedOverlays.PointCodeAttribute.IsVisible &&
                abstractPoint?.CodeInstances != null)
            {
                // PointCodeAttribute display
                var codeAttributes = abstractPoint.CodeInstances.FirstOrDefault()?.Attributes;

                // Null attribute values are dropped first, so an attribute list holding only nulls
                // gives an empty list and no label.
                List<object> attributeValues = codeAttributes?.Select(kv => kv.Value).WhereNotNull().ToList();
                if (attributeValues != null &&
                    attributeValues.Any())
                {
                    var predefinedOverlayLayer = this.predefinedOverlays.PointCodeAttribute;

                    // string.Join converts each value to text with ToString and puts
                    // Resources.Space between them, e.g. values 5 and "A" become "5",
                    // Resources.Space, "A".
                    string text = string.Join(Resources.Space, attributeValues);
                    Text shape = new Text(
                        text,
                        localPosition,
                        new Vector2D(
                            predefinedOverlayLayer.OverlayStyle.OffsetX,
                            0));
                    ShapeStyle style = new ShapeStyle()
                    {
                        StrokeColor = predefinedOverlayLayer.OverlayStyle.BrushColor
                    };
                    LayeredStyledShape layeredShape = new LayeredStyledShape(
                        objectReference,
                        shape,
                        style,
                        predefinedOverlayLayer);
                    yield return layeredShape;
                }
            }

            // A missing Info makes every check below see null, so text stays empty and no
            // annotation label is produced.
            if (this.predefinedOverlays.PointCodeAnnotations.IsVisible)
            {
                // PointCodeAnnotations display
                string text = string.Empty;

                // Blank or whitespace-only annotations are skipped; each kept one is appended with
                // Resources.Space after it, e.g. "A", "  ", "B", null gives "A", Resources.Space,
                // "B", Resources.Space.
                if (!string.IsNullOrWhiteSpace(technicalPoint.Info?.Annotation1))
                {
                    text = text + technicalPoint.Info?.Annotation1 + Resources.Space;
                }

                if (!string.IsNullOrWhiteSpace(technicalPoint.Info?.Annotation2))
                {
                    text = text + technicalPoint.Info?.Annotation2 + Resources.Space;
                }

                if (!string.IsNullOrWhiteSpace(technicalPoint.Info?.Annotation3))
                {
                    text = text + technicalPoint.Info?.Annotation3 + Resources.Space;
                }

                if (!string.IsNullOrWhiteSpace(technicalPoint.Info?.Annotation4))
                {
                    text = text + technicalPoint.Info?.Annotation4 + Resources.Space;
                }

                // Because only non-blank annotations are appended, text is empty exactly when all
                // four were blank or missing.
                if (!string.IsNullOrEmpty(text))
                {
                    var predefinedOverlayLayer = this.predefinedOverlays.PointCodeAnnotations;

                    // Trim removes leading and trailing whitespace, which takes off the separator
                    // left after the last annotation when that separator is whitespace.
                    Text shape = new Text(
                        text.Trim(),
                        localPosition,
                        new Vector2D(
                            predefinedOverlayLayer.OverlayStyle.OffsetX,
                            0));
                    ShapeStyle style = new ShapeStyle()
                    {
                        StrokeColor = predefinedOverlayLayer.OverlayStyle.BrushColor
                    };
                    LayeredStyledShape layeredShape = new LayeredStyledShape(
                        objectReference,
                        shape,
                        style,
                        predefinedOverlayLayer);
                    yield return layeredShape;
                }
            }
        }
    }
}
