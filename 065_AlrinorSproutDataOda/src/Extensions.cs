/*
 * Converts values between the Teigha (ODA) drawing database types and the Sprout model, in both
 * directions. It covers file-type checks, colors, line types and weights, units, text alignment,
 * matrices, points and DWG version names. The coordinate conversions read a model point's X as
 * northing and Y as easting, so CAD x comes from Y and CAD y from X, with optional sign flips and
 * scaling through ToDistanceInUnit. Line-type lookups go through GetOrAdd on dictionaries that the
 * caller owns and passes in, for example through EntityWriterContext. Stroke patterns are integer
 * codes: ToStrokePattern derives them from line type records on read, and the private ToLineType
 * turns them back into records on write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teigha.Core;
using Teigha.TD;
using Alrinor.Sprout.Data.Oda.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using DwgVersion = Teigha.Core.DwgVersion;

namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Holds only static extension methods and no fields; all caching lives in dictionaries the
    /// caller passes in, so nothing here needs resetting between documents.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Only Name is used, so the directory never appears, and only the last extension is
        /// removed: "site.plan.dwg" gives "site.plan".
        /// </summary>
        internal static String FileNameWithoutExtension(this FileInfo fileInfo)
        {
            return Path.GetFileNameWithoutExtension(fileInfo.Name);
        }

        /// <summary>
        /// A null entity gives a null layer name, which counts as the default layer just like an
        /// empty name or "0". Callers can therefore pass entities unchecked. The comparison with
        /// "0" is ordinal and exact.
        /// </summary>
        internal static Boolean IsDefaultLayer(this OdDbEntity entity) {
            var layer = entity?.layer();
            return String.IsNullOrEmpty(layer) || String.Equals(layer, "0");
        }

        /// <summary>
        /// Matching uses Contains with a current-culture, case-insensitive comparison, so ".DWG"
        /// passes. A file with no extension returns false before Contains is reached.
        /// </summary>
        internal static Boolean IsDwg(this FileInfo fileInfo) {
            return !String.IsNullOrEmpty(fileInfo.Extension) && fileInfo.Extension.Contains(".dwg", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Same rule as IsDwg, applied to ".dxf".
        /// </summary>
        internal static Boolean IsDxf(this FileInfo fileInfo) {
            return !String.IsNullOrEmpty(fileInfo.Extension) && fileInfo.Extension.Contains(".dxf", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Same rule as IsDwg, applied to ".lin" line type definition files.
        /// </summary>
        internal static Boolean IsLin(this FileInfo fileInfo) {
            return !String.IsNullOrEmpty(fileInfo.Extension) && fileInfo.Extension.Contains(".lin", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// A style counts as solid only when its stroke pattern is 0 and, for feature styles, no
        /// named line style is set. Styles that are not IFeatureStyle are judged by the pattern
        /// alone. Pattern 0 is also what ToStrokePattern returns for ByBlock, ByLayer and
        /// unrecognized line types.
        /// </summary>
        internal static Boolean IsSolidLine(this IShapeStyle style) {
            var lineStyleName = (style as IFeatureStyle)?.LineStyleName;
            return style.StrokePattern == 0 && String.IsNullOrEmpty(lineStyleName);
        }

        /// <summary>
        /// Tries abstract points first, then technical points through their abstract point, then
        /// features; the first matching type wins. Any other entity, null included, yields null.
        /// </summary>
        internal static ILayer Layer(this IEntity entity) {
            if (entity is IAbstractPoint abstractPoint) {
                return abstractPoint.Layer;
            }
            if (entity is ITechnicalPoint technicalPoint) {
                return technicalPoint.AbstractPoint.Layer;
            }
            if (entity is IFeature feature) {
                return feature.Layer;
            }
            return null;
        }

        /// <summary>
        /// 0 maps to grads, 1 to radians and 2 to decimal degrees. Every other value, negative ones
        /// included, falls to Turn rather than throwing.
        /// </summary>
        internal static AngularUnit ToAngularUnit(this short value) {
            switch (value) {
                case 0:
                    return AngularUnit.Grads;
                case 1:
                    return AngularUnit.Radians;
                case 2:
                    return AngularUnit.DecimalDegrees;
                default:
                    return AngularUnit.Turn;
            }
        }

        /// <summary>
        /// A null record gives White, so a layer color always resolves; otherwise the record's
        /// color goes through the OdCmColor overload below.
        /// </summary>
        internal static Color ToColor(this OdDbLayerTableRecord layerTableRecord) {
            return layerTableRecord == null ? Color.White : layerTableRecord.color().ToColor();
        }

        internal static Color ToColor(this OdDbEntity entity) {
            return entity == null ? Color.White : entity.color().ToColor();
        }

        /// <summary>
        /// Builds the color from the red, green and blue components; null becomes White, the same
        /// fallback the two overloads above use.
        /// </summary>
        internal static Color ToColor(this OdCmColor color) {
            return color == null ? Color.White : Color.FromRgb(color.red(), color.green(), color.blue());
        }

        /// <summary>
        /// Line work uses the stroke color; overlays use the brush color in the next overload. Both
        /// go through the Color overload.
        /// </summary>
        internal static ushort ToColorIndex(this IShapeStyle style) {
            return style.StrokeColor.ToColorIndex();
        }

        internal static ushort ToColorIndex(this IOverlayStyle style) {
            return style.BrushColor.ToColorIndex();
        }

        /// <summary>
        /// Follows the AutoCAD Color Index conventions: ByLayer becomes 256 and ByBlock becomes 0.
        /// Every other color is matched to an index by lookUpACI from its R, G and B.
        /// </summary>
        internal static ushort ToColorIndex(this Color color) {
            return Equals(color, Color.ByLayer) ? (ushort)256 : Equals(color, Color.ByBlock)
                ? (ushort)0 : OdCmEntityColor.lookUpACI(color.R, color.G, color.B);
        }

        /// <summary>
        /// An explicit import option wins. Any LinearUnit other than Undefined in importOptions is
        /// returned without looking at the drawing's units value.
        /// </summary>
        internal static LinearUnit ToLinearUnit(this UnitsValue value, OdaImportOptions importOptions, IUnitSettings targetUnits) {
            if (importOptions != null && importOptions.LinearUnit != LinearUnit.Undefined) {
                return importOptions.LinearUnit;
            }
            // Undefined drawing units leave this Meter default in place.
            var linearUnit = LinearUnit.Meter;
            switch (value) {
                case UnitsValue.kUnitsUndefined:
                    break;
                case UnitsValue.kUnitsInches:
                    linearUnit = LinearUnit.Inch;
                    break;
                // This case and the miles case pick the US survey variant when the target settings
                // measure distance in US survey feet or miles. A null target keeps the
                // international foot or mile.
                case UnitsValue.kUnitsFeet:
                    linearUnit = targetUnits != null && (targetUnits.DistanceUnit == LinearUnit.UsSurveyFoot || targetUnits.DistanceUnit == LinearUnit.UsSurveyMile) ? LinearUnit.UsSurveyFoot : LinearUnit.Foot;
                    break;
                case UnitsValue.kUnitsMiles:
                    linearUnit = targetUnits != null && (targetUnits.DistanceUnit == LinearUnit.UsSurveyFoot || targetUnits.DistanceUnit == LinearUnit.UsSurveyMile) ? LinearUnit.UsSurveyMile : LinearUnit.Mile;
                    break;
                case UnitsValue.kUnitsMillimeters:
                    linearUnit = LinearUnit.Millimeter;
                    break;
                case UnitsValue.kUnitsCentimeters:
                    linearUnit = LinearUnit.Centimeter;
                    break;
                case UnitsValue.kUnitsMeters:
                    linearUnit = LinearUnit.Meter;
                    break;
                case UnitsValue.kUnitsKilometers:
                    linearUnit = LinearUnit.Kilometer;
                    break;
                case UnitsValue.kUnitsYards:
                    linearUnit = LinearUnit.Yard;
                    break;
                // Units that have no LinearUnit counterpart are rejected as bad data. Enum values
                // outside every listed case reach the default branch and are reported as an
                // out-of-range argument instead.
                case UnitsValue.kUnitsMicroinches:
                case UnitsValue.kUnitsMils:
                case UnitsValue.kUnitsAngstroms:
                case UnitsValue.kUnitsNanometers:
                case UnitsValue.kUnitsMicrons:
                case UnitsValue.kUnitsDecimeters:
                case UnitsValue.kUnitsDekameters:
                case UnitsValue.kUnitsHectometers:
                case UnitsValue.kUnitsGigameters:
                case UnitsValue.kUnitsAstronomical:
                case UnitsValue.kUnitsLightYears:
                case UnitsValue.kUnitsParsecs:
                    throw new InvalidDataException("The unit is not supported!");
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), $"The unit value {value} is not supported!");
            }
            return linearUnit;
        }

        /// <summary>
        /// A null style maps to the context's ByLayer line type. Otherwise the context's table and
        /// both of its caches are used, so all entities written through one context share line type
        /// records.
        /// </summary>
        internal static OdDbObjectId ToLineType(this IShapeStyle style, EntityWriterContext entityWriterContext) {
            if (style == null) {
                return entityWriterContext.LineTypeByLayer;
            }
            return style.ToLineType(entityWriterContext.LineTypeTable, entityWriterContext.LineTypeNames, entityWriterContext.LineTypeStrokePatterns);
        }

        /// <summary>
        /// Named line styles come first: a feature style's LineStyleName is used when lineTypeNames
        /// already holds that name. An unknown name, or a style without one, falls back to its
        /// numeric stroke pattern through the private overload at the end of the class.
        /// </summary>
        internal static OdDbObjectId ToLineType(this IShapeStyle style, OdDbLinetypeTable lineTypeTable, Dictionary<String, OdDbObjectId> lineTypeNames, Dictionary<Int32, OdDbObjectId> lineTypeStrokePatterns) {
            var lineStyleName = (style as IFeatureStyle)?.LineStyleName;
            if (!String.IsNullOrEmpty(lineStyleName) && lineTypeNames.TryGetValue(lineStyleName, out var lineType)) {
                return lineType;
            }
            return style.StrokePattern.ToLineType(lineTypeTable, lineTypeStrokePatterns);
        }

        /// <summary>
        /// The name is kept in lineTypeNames keyed by id through GetOrAdd. The lambda opens the
        /// record with safeOpenObject and disposes it in the using block once the name is read.
        /// </summary>
        internal static String ToLineTypeName(this OdDbObjectId lineTypeId, Dictionary<OdDbObjectId, String> lineTypeNames) {
            return lineTypeNames.GetOrAdd(lineTypeId, ltid =>
            {
                using (var ltr = (OdDbLinetypeTableRecord)ltid.safeOpenObject()) {
                    return ltr.getName();
                }
            });
        }

        internal static LineWeight ToLineWeight(this IShapeStyle style) {
            return style.StrokeThickness.ToLineWeight();
        }

        /// <summary>
        /// Two sentinel thicknesses are handled before any arithmetic: -1 means ByLayer and 1 means
        /// the default weight. Other values scale as thickness × 100 × 25.4 / 288, truncated, into
        /// the hundredths of a millimetre that LineWeight members name. For example, 3 gives 7620 /
        /// 288 = 26.46, truncated to 26, which is below 27 and yields kLnWt025.
        /// </summary>
        internal static LineWeight ToLineWeight(this Int32 lineThickness) {
            if (lineThickness == -1) {
                return LineWeight.kLnWtByLayer;
            }
            if (lineThickness == 1) {
                return LineWeight.kLnWtByLwDefault;
            }
            // The cast truncates rather than rounds: thickness 2 gives 17.64, which becomes 17,
            // fails the < 17 test and lands on kLnWt018.
            var lineThicknessMillimeters = (Int32)(lineThickness * 100.0 * 25.4 / 288);
            // The ladder checks ascending upper bounds, and the first bound the value is below
            // picks the weight, so the bounds must stay in increasing order. Zero and negative
            // inputs other than -1 end here: -2 gives -17 and returns kLnWt000.
            if (lineThicknessMillimeters < 2) {
                return LineWeight.kLnWt000;
            }
            if (lineThicknessMillimeters < 7) {
                return LineWeight.kLnWt005;
            }
            if (lineThicknessMillimeters < 11) {
                return LineWeight.kLnWt009;
            }
            if (lineThicknessMillimeters < 14) {
                return LineWeight.kLnWt013;
            }
            if (lineThicknessMillimeters < 17) {
                return LineWeight.kLnWt015;
            }
            if (lineThicknessMillimeters < 19) {
                return LineWeight.kLnWt018;
            }
            if (lineThicknessMillimeters < 22) {
                return LineWeight.kLnWt020;
            }
            if (lineThicknessMillimeters < 27) {
                return LineWeight.kLnWt025;
            }
            if (lineThicknessMillimeters < 32) {
                return LineWeight.kLnWt030;
            }
            if (lineThicknessMillimeters < 37) {
                return LineWeight.kLnWt035;
            }
            if (lineThicknessMillimeters < 45) {
                return LineWeight.kLnWt040;
            }
            if (lineThicknessMillimeters < 52) {
                return LineWeight.kLnWt050;
            }
            if (lineThicknessMillimeters < 56) {
                return LineWeight.kLnWt053;
            }
            if (lineThicknessMillimeters < 65) {
                return LineWeight.kLnWt060;
            }
            if (lineThicknessMillimeters < 75) {
                return LineWeight.kLnWt070;
            }
            if (lineThicknessMillimeters < 85) {
                return LineWeight.kLnWt080;
            }
            if (lineThicknessMillimeters < 95) {
                return LineWeight.kLnWt090;
            }
            // Values from 95 upward continue the same ladder in one conditional chain. Anything at
            // or above 216 returns the default weight rather than a fixed one; for example,
            // thickness 25 gives 220.
            return lineThicknessMillimeters < 103
                ? LineWeight.kLnWt100
                : lineThicknessMillimeters < 113 ? LineWeight.kLnWt106 : lineThicknessMillimeters < 130 ? LineWeight.kLnWt120 : lineThicknessMillimeters < 149 ? LineWeight.kLnWt140 : lineThicknessMillimeters < 179 ? LineWeight.kLnWt158 : lineThicknessMillimeters < 205 ? LineWeight.kLnWt200 : lineThicknessMillimeters < 216 ? LineWeight.kLnWt211 : LineWeight.kLnWtByLwDefault;
        }

        /// <summary>
        /// Only the upper-left 3×3 block is copied, transposed: element (i, j) of the Teigha matrix
        /// goes to (j, i) of the Matrix4D. The other entries keep whatever new Matrix4D() holds, so
        /// the Teigha translation does not come across.
        /// </summary>
        internal static Matrix4D ToMatrix4D(this OdGeMatrix3d matrix3D) {
            var matrix4D = new Matrix4D();
            for (var i = 0; i < 3; i++) {
                for (var j = 0; j < 3; j++) {
                    matrix4D[j, i] = matrix3D[i, j];
                }
            }
            // Columns 0 and 1, and then rows 0 and 1, are written from temp with their indices
            // crossed. This is the matrix counterpart of the X/Y exchange that the point
            // conversions in this class perform between northing/easting and CAD x/y.
            var temp = matrix4D;
            for (var i = 0; i < 4; i++) {
                matrix4D[i, 0] = temp[i, 1];
                matrix4D[i, 1] = temp[i, 0];
            }
            temp = matrix4D;
            for (var i = 0; i < 4; i++) {
                matrix4D[0, i] = temp[1, i];
                matrix4D[1, i] = temp[0, i];
            }
            return matrix4D;
        }

        /// <summary>
        /// Only these five units report English measurement; every other unit, Undefined included,
        /// reports metric.
        /// </summary>
        internal static MeasurementValue ToMeasurementValue(this LinearUnit linearUnit) {
            return linearUnit == LinearUnit.Inch || linearUnit == LinearUnit.Foot ||
                   linearUnit == LinearUnit.UsSurveyFoot || linearUnit == LinearUnit.Yard ||
                   linearUnit == LinearUnit.UsSurveyMile ? MeasurementValue.kEnglish : MeasurementValue.kMetric;
        }

        /// <summary>
        /// A null sequence yields an empty array rather than an exception; values are added in
        /// enumeration order.
        /// </summary>
        internal static OdGeDoubleArray ToOdGeDoubleArray(this IEnumerable<Double> values) {
            var range = new OdGeDoubleArray();
            if (values != null) {
                foreach (var value in values) {
                    range.Add(value);
                }
            }
            return range;
        }

        /// <summary>
        /// Works like ToOdGeDoubleArray: knots are appended in order, and null gives an empty knot
        /// vector.
        /// </summary>
        internal static OdGeKnotVector ToOdGeKnotVector(this IEnumerable<Double> knots) {
            var knotVector = new OdGeKnotVector();
            if (knots != null) {
                foreach (var knot in knots) {
                    knotVector.append(knot);
                }
            }
            return knotVector;
        }

        /// <summary>
        /// Reverses ToMatrix4D with unit scaling. The translation row M41–M43 is converted with
        /// ToDistanceInUnit first. Columns and then rows 0 and 1 are written crosswise from temp,
        /// and the upper-left 3×3 block is copied transposed into the Teigha matrix. The
        /// translation leaves through the out parameter because matrix3D receives only that block.
        /// </summary>
        internal static OdGeMatrix3d ToOdGeMatrix3d(this Matrix4D matrix4D, LinearUnit linearUnit, out OdGeVector3d translation) {
            matrix4D.M41 = matrix4D.M41.ToDistanceInUnit(linearUnit);
            matrix4D.M42 = matrix4D.M42.ToDistanceInUnit(linearUnit);
            matrix4D.M43 = matrix4D.M43.ToDistanceInUnit(linearUnit);
            var temp = matrix4D;
            // The column loop runs over all four rows, including the translation row, so M41 and
            // M42 are written crosswise as well before they are read at the end.
            for (var i = 0; i < 4; i++) {
                matrix4D[i, 0] = temp[i, 1];
                matrix4D[i, 1] = temp[i, 0];
            }
            temp = matrix4D;
            for (var i = 0; i < 4; i++) {
                matrix4D[0, i] = temp[1, i];
                matrix4D[1, i] = temp[0, i];
            }
            var matrix3D = new OdGeMatrix3d();
            for (var i = 0; i < 3; i++) {
                for (var j = 0; j < 3; j++) {
                    matrix3D[j, i] = matrix4D[i, j];
                }
            }
            translation = new OdGeVector3d(matrix4D.M41, matrix4D.M42, matrix4D.M43);
            return matrix3D;
        }

        /// <summary>
        /// The CAD point puts easting in x and northing in y, each optionally negated and then
        /// converted by ToDistanceInUnit, with z fixed at 0. For example, model (100, 20) with no
        /// reversal becomes CAD (20, 100) in linearUnit.
        /// </summary>
        internal static OdGePoint3d ToOdGePoint3d(this IPoint2 point2, LinearUnit linearUnit, Boolean reverseNorthAxis, Boolean reverseEastAxis) {
            var northing = point2.GetX();
            var easting = point2.GetY();
            return new OdGePoint3d((reverseEastAxis ? -easting : easting).ToDistanceInUnit(linearUnit), (reverseNorthAxis ? -northing : northing).ToDistanceInUnit(linearUnit), 0.0);
        }

        /// <summary>
        /// Uses the same axis exchange as the 2D overload. z is 0 when the dimension kind is XY or
        /// the height is NaN, so 2D points carry no height.
        /// </summary>
        internal static OdGePoint3d ToOdGePoint3d(this IPoint3 point3, LinearUnit linearUnit, DimensionKind dimensionKind, Boolean reverseNorthAxis, Boolean reverseEastAxis) {
            var northing = point3.GetX();
            var easting = point3.GetY();
            var height = point3.GetZ();
            return new OdGePoint3d((reverseEastAxis ? -easting : easting).ToDistanceInUnit(linearUnit), (reverseNorthAxis ? -northing : northing).ToDistanceInUnit(linearUnit), dimensionKind == DimensionKind.XY || double.IsNaN(height) ? 0.0 : height.ToDistanceInUnit(linearUnit));
        }

        /// <summary>
        /// Applies the same X/Y exchange to a Vector3D. A NaN Z becomes 0; there is no
        /// dimension-kind check here.
        /// </summary>
        internal static OdGePoint3d ToOdGePoint3d(this Vector3D vector, LinearUnit linearUnit, Boolean reverseNorthAxis, Boolean reverseEastAxis) {
            return new OdGePoint3d((reverseEastAxis ? -vector.Y : vector.Y).ToDistanceInUnit(linearUnit), (reverseNorthAxis ? -vector.X : vector.X).ToDistanceInUnit(linearUnit), !double.IsNaN(vector.Z) ? vector.Z.ToDistanceInUnit(linearUnit) : 0.0);
        }

        /// <summary>
        /// Null points produce an empty array; each point goes through the IPoint3 overload with
        /// the same unit, dimension and reversal settings.
        /// </summary>
        internal static OdGePoint3dArray ToOdGePoint3dArray(this IEnumerable<IPoint3> points, LinearUnit linearUnit, DimensionKind dimensionKind, Boolean reverseNorthAxis, Boolean reverseEastAxis) {
            var ring = new OdGePoint3dArray();
            if (points != null) {
                foreach (var item in points) {
                    ring.Add(item.ToOdGePoint3d(linearUnit, dimensionKind, reverseNorthAxis, reverseEastAxis));
                }
            }
            return ring;
        }

        /// <summary>
        /// Scale factors swap X and Y like the coordinates but get no unit conversion or sign flip.
        /// A NaN Z becomes 1, which leaves the z axis unscaled.
        /// </summary>
        internal static OdGeScale3d ToOdGeScale3d(this Vector3D vector) {
            return new OdGeScale3d(vector.Y, vector.X, !double.IsNaN(vector.Z) ? vector.Z : 1.0);
        }

        /// <summary>
        /// Follows the same rules as the IPoint3 ToOdGePoint3d overload, but produces a vector
        /// instead of a point.
        /// </summary>
        internal static OdGeVector3d ToOdGeVector3d(this IPoint3 point3, LinearUnit linearUnit, DimensionKind dimensionKind, Boolean reverseNorthAxis, Boolean reverseEastAxis) {
            var northing = point3.GetX();
            var easting = point3.GetY();
            var height = point3.GetZ();
            return new OdGeVector3d((reverseEastAxis ? -easting : easting).ToDistanceInUnit(linearUnit), (reverseNorthAxis ? -northing : northing).ToDistanceInUnit(linearUnit), dimensionKind == DimensionKind.XY || double.IsNaN(height) ? 0.0 : height.ToDistanceInUnit(linearUnit));
        }

        internal static OdGeVector3d ToOdGeVector3d(this Vector3D vector, LinearUnit linearUnit, Boolean reverseNorthAxis, Boolean reverseEastAxis) {
            return new OdGeVector3d((reverseEastAxis ? -vector.Y : vector.Y).ToDistanceInUnit(linearUnit), (reverseNorthAxis ? -vector.X : vector.X).ToDistanceInUnit(linearUnit), double.IsNaN(vector.Z) ? 0.0 : vector.Z.ToDistanceInUnit(linearUnit));
        }

        /// <summary>
        /// Copies x, y and z straight across, with no axis exchange, sign flip or unit conversion;
        /// the model point is marked XYZ.
        /// </summary>
        internal static Point3 ToPoint3(this OdGePoint3d p) {
            return new Point3(p.x, p.y, p.z, DimensionKind.XYZ);
        }

        internal static Point3 ToPoint3(this OdGeVector3d vector3D) {
            return new Point3(vector3D.x, vector3D.y, vector3D.z, DimensionKind.XYZ);
        }

        /// <summary>
        /// Adds the offset component-wise: (1, 2, 3) plus (10, 0, -3) gives (11, 2, 0).
        /// </summary>
        internal static Point3 ToPoint3(this OdGePoint3d p, OdGeVector3d vector3D) {
            return new Point3(p.x + vector3D.x, p.y + vector3D.y, p.z + vector3D.z, DimensionKind.XYZ);
        }

        /// <summary>
        /// The code is kept in strokePatterns keyed by id through GetOrAdd. Exact names are checked
        /// first on the upper-cased record name. If none match, the name and comments are joined
        /// and searched for keywords, and anything still unmatched yields 0, which IsSolidLine
        /// treats as solid.
        /// </summary>
        internal static Int32 ToStrokePattern(this OdDbObjectId lineTypeId, Dictionary<OdDbObjectId, Int32> strokePatterns) {
            return strokePatterns.GetOrAdd(lineTypeId, ltid =>
            {
                using (var ltr = (OdDbLinetypeTableRecord)ltid.safeOpenObject()) {
                    var pattern = ltr.getName().ToUpperInvariant();
                    switch (pattern) {
                        case "BYBLOCK":
                        case "BYLAYER":
                            return 0;
                        case "DASHDOT2":
                        case "DASHED2":
                            return 61680;
                        case "CHAIN2":
                        case "CHAIN":
                            return 43690;
                        case "DASHED":
                        case "HIDDEN":
                            return 62194;
                        case "DASHDOT":
                        case "HIDDEN2":
                            return 64250;
                    }
                    // Joining the name and comments lets a custom-named line type still be
                    // classified from its description. For example, name "MYLINE" with comment
                    // "dashed __ __" gives "MYLINEDASHED __ __", which contains "DASHED" and
                    // returns 62194.
                    var patternAndComments = pattern + ltr.comments().ToUpperInvariant();
                    if (patternAndComments.Contains("DASHDOT2") || patternAndComments.Contains("DASHDOT2")) {
                        return 64250;
                    }
                    if (patternAndComments.Contains("DASHED") || patternAndComments.Contains("HIDDEN")) {
                        return 62194;
                    }
                    if (patternAndComments.Contains("DASHED2") || patternAndComments.Contains("HIDDEN2")) {
                        return 61680;
                    }
                    if (patternAndComments.Contains("CHAIN") || patternAndComments.Contains("CENTER")) {
                        return 62194;
                    }
                    return 0;
                }
            });
        }

        /// <summary>
        /// Maps the weight in hundredths of a millimetre back as weight × 288 / 2540, truncated;
        /// zero and negative weights give 0. For example, kLnWt025 gives 2.83, truncated to 2, and
        /// 2 maps back to kLnWt018.
        /// </summary>
        internal static Int32 ToStrokeThickness(this LineWeight lineWeight) {
            return lineWeight > 0 ? (Int32)((Int32)lineWeight / 100.0 / 25.4 * 288) : 0;
        }

        /// <summary>
        /// Modes without their own case, kTextRight included, map to Right.
        /// </summary>
        internal static HorizontalAlign ToTextHorizontalAlign(this TextHorzMode textHorzMode) {
            switch (textHorzMode) {
                case TextHorzMode.kTextCenter:
                    return HorizontalAlign.Center;
                case TextHorzMode.kTextAlign:
                    return HorizontalAlign.Aligned;
                case TextHorzMode.kTextFit:
                    return HorizontalAlign.Fit;
                case TextHorzMode.kTextLeft:
                    return HorizontalAlign.Left;
                case TextHorzMode.kTextMid:
                    return HorizontalAlign.Middle;
                default:
                    return HorizontalAlign.Right;
            }
        }

        /// <summary>
        /// Mirrors ToTextHorizontalAlign, so the six listed values survive a round trip through
        /// both methods.
        /// </summary>
        internal static TextHorzMode ToTextHorzMode(this HorizontalAlign horizontalAlign) {
            switch (horizontalAlign) {
                case HorizontalAlign.Center:
                    return TextHorzMode.kTextCenter;
                case HorizontalAlign.Aligned:
                    return TextHorzMode.kTextAlign;
                case HorizontalAlign.Fit:
                    return TextHorzMode.kTextFit;
                case HorizontalAlign.Left:
                    return TextHorzMode.kTextLeft;
                case HorizontalAlign.Middle:
                    return TextHorzMode.kTextMid;
                default:
                    return TextHorzMode.kTextRight;
            }
        }

        /// <summary>
        /// Unlisted modes map to Base, the same result as kTextBase.
        /// </summary>
        internal static VerticalAlign ToTextVerticalAlign(this TextVertMode textVertMode) {
            switch (textVertMode) {
                case TextVertMode.kTextBase:
                    return VerticalAlign.Base;
                case TextVertMode.kTextTop:
                    return VerticalAlign.Top;
                case TextVertMode.kTextVertMid:
                    return VerticalAlign.Middle;
                case TextVertMode.kTextBottom:
                    return VerticalAlign.Bottom;
                default:
                    return VerticalAlign.Base;
            }
        }

        /// <summary>
        /// Unlike ToTextVerticalAlign, an alignment outside the four cases throws instead of
        /// defaulting.
        /// </summary>
        internal static TextVertMode ToTextVertMode(this VerticalAlign verticalAlign) {
            switch (verticalAlign) {
                case VerticalAlign.Base:
                    return TextVertMode.kTextBase;
                case VerticalAlign.Top:
                    return TextVertMode.kTextTop;
                case VerticalAlign.Middle:
                    return TextVertMode.kTextVertMid;
                case VerticalAlign.Bottom:
                    return TextVertMode.kTextBottom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(verticalAlign), verticalAlign, null);
            }
        }

        /// <summary>
        /// Both survey variants collapse onto plain feet and miles; ToLinearUnit recovers them from
        /// the target units on read. Every other unit becomes kUnitsUndefined, which ToLinearUnit
        /// reads back as Meter.
        /// </summary>
        internal static UnitsValue ToUnitsValue(this LinearUnit linearUnit) {
            switch (linearUnit) {
                case LinearUnit.Inch:
                    return UnitsValue.kUnitsInches;
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                    return UnitsValue.kUnitsFeet;
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    return UnitsValue.kUnitsMiles;
                case LinearUnit.Millimeter:
                    return UnitsValue.kUnitsMillimeters;
                case LinearUnit.Centimeter:
                    return UnitsValue.kUnitsCentimeters;
                case LinearUnit.Meter:
                    return UnitsValue.kUnitsMeters;
                case LinearUnit.Kilometer:
                    return UnitsValue.kUnitsKilometers;
                case LinearUnit.Yard:
                    return UnitsValue.kUnitsYards;
                default:
                    return UnitsValue.kUnitsUndefined;
            }
        }

        /// <summary>
        /// This overload and the next copy components directly, with no axis exchange or unit
        /// conversion.
        /// </summary>
        internal static Vector3D ToVector3D(this OdGePoint3d point3D) {
            return new Vector3D(point3D.x, point3D.y, point3D.z);
        }

        internal static Vector3D ToVector3D(this OdGeVector3d vector3D) {
            return new Vector3D(vector3D.x, vector3D.y, vector3D.z);
        }

        /// <summary>
        /// Maps DWG version codes to display strings from Resources. Grouped codes share one
        /// string: kDHL_1015 and kDHL_1500 both give the 2000 name, and any unlisted code gives
        /// FileVersion_Unknown.
        /// </summary>
        internal static String ToVersionString(this Teigha.Core.DwgVersion version) {
            switch (version) {
                case DwgVersion.kDHL_MC0_0:
                    return Resources.FileVersion_AutoCad1_0;
                case DwgVersion.kDHL_AC1_2:
                    return Resources.FileVersion_AutoCad1_2;
                case DwgVersion.kDHL_AC1_40:
                    return Resources.FileVersion_AutoCad1_50;
                case DwgVersion.kDHL_AC1_50:
                    return Resources.FileVersion_AutoCad1_50;
                case DwgVersion.kDHL_AC2_20:
                    return Resources.FileVersion_AutoCad2_20;
                case DwgVersion.kDHL_AC2_10:
                    return Resources.FileVersion_AutoCad2_10;
                case DwgVersion.kDHL_AC2_21:
                    return Resources.FileVersion_AutoCad2_21;
                case DwgVersion.kDHL_AC2_22:
                    return Resources.FileVersion_AutoCad2_22;
                case DwgVersion.kDHL_1001:
                case DwgVersion.kDHL_1002:
                    return Resources.FileVersion_AutoCad25;
                case DwgVersion.kDHL_1003:
                    return Resources.FileVersion_AutoCad26;
                case DwgVersion.kDHL_1004:
                    return Resources.FileVersion_Release9;
                case DwgVersion.kDHL_1005:
                case DwgVersion.kDHL_1006:
                    return Resources.FileVersion_Release10;
                case DwgVersion.kDHL_1007:
                case DwgVersion.kDHL_1008:
                case DwgVersion.kDHL_1009:
                    return Resources.FileVersion_R11andR12;
                case DwgVersion.kDHL_1010:
                case DwgVersion.kDHL_1011:
                case DwgVersion.kDHL_1012:
                    return Resources.FileVersion_R13;
                case DwgVersion.kDHL_1013:
                    return Resources.FileVersion_R14Beta;
                case DwgVersion.kDHL_1014:
                    return Resources.FileVersion_R14;
                case DwgVersion.kDHL_1500:
                case DwgVersion.kDHL_1015:
                    return Resources.FileVersion_2000;
                case DwgVersion.kDHL_1800a:
                case DwgVersion.kDHL_1800:
                    return Resources.FileVersion_2004;
                case DwgVersion.kDHL_2100a:
                case DwgVersion.kDHL_1021:
                    return Resources.FileVersion_2007;
                case DwgVersion.kDHL_2400a:
                case DwgVersion.kDHL_1024:
                    return Resources.FileVersion_2010;
                case DwgVersion.kDHL_2700a:
                case DwgVersion.kDHL_1027:
                    return Resources.FileVersion_2013;
                case DwgVersion.kDHL_1032:
                    return Resources.FileVersion_2018;
                default:
                    return Resources.FileVersion_Unknown;
            }
        }

        /// <summary>
        /// The line type id is kept in lineTypeStrokePatterns per code through GetOrAdd. Each known
        /// code reuses a record of its name already in the table and only otherwise adds a new one.
        /// </summary>
        private static OdDbObjectId ToLineType(this Int32 strokePattern, OdDbLinetypeTable lineTypeTable, Dictionary<Int32, OdDbObjectId> lineTypeStrokePatterns) {
            return lineTypeStrokePatterns.GetOrAdd(strokePattern, spe =>
            {
                switch (strokePattern) {
                    case 61680: {
                        var lineType = lineTypeTable.getAt("DashDot2");
                        if (lineType != null) {
                            return lineType; 
                        }
                        // Positive dash lengths are drawn dashes, negative ones are gaps and zero
                        // is a dot. The pattern length equals the sum of the absolute lengths,
                        // here 0.5 + 0.25 = 0.75.
                        using (var ltr = OdDbLinetypeTableRecord.createObject()) {
                            ltr.setName("DashDot2");
                            ltr.setPatternLength(0.75);
                            ltr.setNumDashes(2);
                            ltr.setDashLengthAt(0, 0.5);
                            ltr.setDashLengthAt(1, -0.25);
                            return lineTypeTable.add(ltr);
                        }
                    }
                    case 43690: {
                        var lineType = lineTypeTable.getAt("Chain2");
                        if (lineType != null) {
                            return lineType;
                        }
                        // A dot followed by a gap: 0 + 0.25 gives a pattern length of 0.25.
                        using (var ltr = OdDbLinetypeTableRecord.createObject()) {
                            ltr.setName("Chain2");
                            ltr.setPatternLength(0.25);
                            ltr.setNumDashes(2);
                            ltr.setDashLengthAt(0, 0d);
                            ltr.setDashLengthAt(1, -0.25);
                            return lineTypeTable.add(ltr);
                        }
                    }
                    case 62194: {
                        var lineType = lineTypeTable.getAt("Dashed");
                        if (lineType != null) {
                            return lineType;
                        }
                        // Dash, gap, dot, gap: 0.5 + 0.25 + 0 + 0.25 gives a pattern length of 1.
                        using (var ltr = OdDbLinetypeTableRecord.createObject()) {
                            ltr.setName("Dashed");
                            ltr.setPatternLength(1);
                            ltr.setNumDashes(4);
                            ltr.setDashLengthAt(0, 0.5);
                            ltr.setDashLengthAt(1, -0.25);
                            ltr.setDashLengthAt(2, 0d);
                            ltr.setDashLengthAt(3, -0.25);
                            return lineTypeTable.add(ltr);
                        }
                    }
                    case 64250: {
                        var lineType = lineTypeTable.getAt("DashDot");
                        if (lineType != null) {
                            return lineType;
                        }
                        // Dash, then two dot-and-gap pairs after the first gap: 0.5 + 0.25 + 0 +
                        // 0.25 + 0 + 0.25 gives 1.25.
                        using (var ltr = OdDbLinetypeTableRecord.createObject()) {
                            ltr.setName("DashDot");
                            ltr.setPatternLength(1.25);
                            ltr.setNumDashes(6);
                            ltr.setDashLengthAt(0, 0.5);
                            ltr.setDashLengthAt(1, -0.25);
                            ltr.setDashLengthAt(2, 0d);
                            ltr.setDashLengthAt(3, -0.25);
                            ltr.setDashLengthAt(4, 0d);
                            ltr.setDashLengthAt(5, -0.25);
                            return lineTypeTable.add(ltr);
                        }
                    }
                    // Any other code, including the solid pattern 0, resolves to the table's
                    // ByBlock line type.
                    default:
                        return lineTypeTable.getAt("ByBlock");
                }
            });
        }
    }
}
