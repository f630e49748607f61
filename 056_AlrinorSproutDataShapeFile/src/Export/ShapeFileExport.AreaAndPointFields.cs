/*
 * Builds the dBase column layouts and row values used when points and areas are written to a
 * shapefile. Area columns start with FEATURE_ID and add optional columns in a fixed order set by
 * the export options. Code attribute columns come from the code lookup table, with names made
 * unique and cut to ten characters. Layouts are cached per type, code id and code kind. The value
 * methods must append values in the same order and count as the columns, writing null or a single
 * space where data is missing, so that each value lands in its own column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.DBase;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    internal partial class ShapeFileExport
    {
        /// <summary>
        /// The column order here must match the area value method below: FEATURE_ID, then the
        /// optional DATE_TIME, POINT_COUNT, AREA with LENGTH, CODE, CODE_DESCR, CODE_GROUP and the
        /// attribute columns. A single option, IncludeLinesAreasLength, adds both AREA and LENGTH.
        /// </summary>
        private IEnumerable<DbaseFieldDescriptor> GetAreaFieldDescriptors(string codeId, CodeKind codeKind)
        {
            var areas = new List<DbaseFieldDescriptor>
            {
                new DbaseFieldDescriptor {Name = "FEATURE_ID", DbaseType = 'C', Length = 254, DecimalCount = 0}
            };

            if (shapeFileExportOptions.IncludeLinesAreasDateTime)
            {
                areas.Add(new DbaseFieldDescriptor {Name = "DATE_TIME", DbaseType = 'C', Length = 254, DecimalCount = 0});
            }

            if (shapeFileExportOptions.IncludeLinesAreasPointCount)
            {
                areas.Add(new DbaseFieldDescriptor {Name = "POINT_COUNT", DbaseType = 'N', Length = 10, DecimalCount = 0});
            }

            if (shapeFileExportOptions.IncludeLinesAreasLength)
            {
                // These are numeric fields 18 characters wide with 8 decimals, used for area and
                // perimeter values converted to the export units.
                areas.Add(new DbaseFieldDescriptor {Name = "AREA", DbaseType = 'N', Length = 18, DecimalCount = 8});
                areas.Add(new DbaseFieldDescriptor {Name = "LENGTH", DbaseType = 'N', Length = 18, DecimalCount = 8});
            }

            if (shapeFileExportOptions.IncludeLinesAreasCode)
            {
                areas.Add(new DbaseFieldDescriptor {Name = "CODE", DbaseType = 'C', Length = 254, DecimalCount = 0});
            }

            if (shapeFileExportOptions.IncludeLinesAreasCodeDescription)
            {
                areas.Add(new DbaseFieldDescriptor {Name = "CODE_DESCR", DbaseType = 'C', Length = 254, DecimalCount = 0});
            }

            if (shapeFileExportOptions.IncludeLinesAreasCodeGroup)
            {
                areas.Add(new DbaseFieldDescriptor {Name = "CODE_GROUP", DbaseType = 'C', Length = 254, DecimalCount = 0});
            }

            if (shapeFileExportOptions.IncludeLinesAreasCodeAttributes)
            {
                areas.AddRange(GetCodeAttributesFieldDescriptors(codeId, codeKind));
            }

            return areas;
        }

        /// <summary>
        /// Returns an empty list when codeId is null or empty, when there is no lookup table, when
        /// the lookup fails, or when the code has no attributes. Each attribute gives exactly one
        /// column, in the order the attributes are listed.
        /// </summary>
        private IEnumerable<DbaseFieldDescriptor> GetCodeAttributesFieldDescriptors(string codeId, CodeKind codeKind)
        {
            var codeAttributesFieldDescriptors = new List<DbaseFieldDescriptor>();
            CodeInfo codeInfo;

            if (!string.IsNullOrEmpty(codeId) &&
                codeLookupTable != null &&
                codeLookupTable.TryGet(codeId, codeKind, out codeInfo))
            {
                if (codeInfo?.Code?.Attributes != null)
                {
                    // dBase field names hold at most ten characters, so every attribute name is
                    // cut to this length.
                    const int limit = 10;
                    var names = new HashSet<string>(DbaseFieldDescriptor.DbaseFieldDescriptorNameComparer);

                    foreach (var codeAttribute in codeInfo.Code.Attributes)
                    {
                        var name = codeAttribute.Name;

                        // A repeated name first gets a sequential suffix with "_". Cutting it to
                        // ten characters can cause a new clash, so the truncation step also checks
                        // the names already used.
                        if (names.Contains(name))
                        {
                            name = NumberedNameBuilder.GetSequentialNameWithPrefix(name, names, "_");
                        }

                        name = StringUtils.GetUniqueTruncatedString(name, limit, names, DbaseFieldDescriptor.DbaseFieldDescriptorNameComparer, "_");
                        // Recording the final name makes later attributes avoid it, both in the
                        // suffix step and in the truncation step.
                        names.Add(name);

                        codeAttributesFieldDescriptors.Add(
                            GetCodeAttributesFieldDescriptor(name, codeAttribute.AttributeType)
                            );
                    }
                }
            }

            return codeAttributesFieldDescriptors;
        }

        /// <summary>
        /// The key includes codeId and codeKind as well as the type, because the attribute columns
        /// depend on the code. Two codes of the same type therefore get separate cached layouts.
        /// Trying TryGetValue first avoids building a selector when the layout is already cached.
        /// </summary>
        private IEnumerable<DbaseFieldDescriptor> GetFieldDescriptors(Type type, string codeId, CodeKind codeKind)
        {
            IEnumerable<DbaseFieldDescriptor> descriptors;

            if (!fieldDescriptors.TryGetValue(new Tuple<Type, string, CodeKind>(type, codeId, codeKind), out descriptors))
            {
                // GetOrAdd only runs when the lookup missed. The selector builds the point, line or
                // area columns for the type in the key.
                descriptors = fieldDescriptors.GetOrAdd(new Tuple<Type, string, CodeKind>(type, codeId, codeKind), new FieldDescriptorSelector { type = type, codeId = codeId, codeKind = codeKind, exporter = this }.GetFieldDescriptors);
            }

            return descriptors;
        }

        /// <summary>
        /// Builds one point row. The point id and the translated point role are always the first
        /// two values. The values that follow must keep the same order and count as the point
        /// column layout, whatever data is missing.
        /// </summary>
        private object[] GetFieldDescriptorsValues(ITechnicalPoint technicalPoint, IPosition localGridPosition)
        {
            // Missing text values are written as a single space rather than null.
            const string empty = " ";

            var values = new List<object>
            {
                technicalPoint.PointId(),
                EnumTranslationProvider.GetTranslation(technicalPoint.PointRole)
            };

            if (shapeFileExportOptions.IncludePointsDateTime)
            {
                values.Add(DateTimeFormatter.Default.ToString(technicalPoint.DateTime));
            }

            var abstractPoint = technicalPoint.AbstractPoint;
            // Only the first code instance of the abstract point is used, and both code kinds
            // passed are Code. A null abstract point or a point with no code instances passes null
            // on to the code value method.
            values.AddRange(GetFieldDescriptorsValues(abstractPoint?.CodeInstances?.FirstOrDefault(), CodeKind.Code, CodeKind.Code));

            // When Info is null, placeholders keep the column count unchanged: one for the note
            // and four for the annotations, each added only when its option is set.
            if (technicalPoint.Info != null)
            {
                if (shapeFileExportOptions.IncludePointsCodeInformation)
                {
                    values.Add(string.IsNullOrEmpty(technicalPoint.Info.Note) ? empty : technicalPoint.Info.Note);
                }

                if (shapeFileExportOptions.IncludePointsAnnotations)
                {
                    values.Add(string.IsNullOrEmpty(technicalPoint.Info.Annotation1) ? empty : technicalPoint.Info.Annotation1);
                    values.Add(string.IsNullOrEmpty(technicalPoint.Info.Annotation2) ? empty : ((IPointInfo)technicalPoint.Info).Annotation2);
                    values.Add(string.IsNullOrEmpty(technicalPoint.Info.Annotation3) ? empty : technicalPoint.Info.Annotation3);
                    values.Add(string.IsNullOrEmpty(technicalPoint.Info.Annotation4) ? empty : ((IPointInfo)technicalPoint.Info).Annotation4);
                }
            }
            else
            {
                if (shapeFileExportOptions.IncludePointsCodeInformation)
                {
                    values.Add(empty);
                }

                if (shapeFileExportOptions.IncludePointsAnnotations)
                {
                    values.AddRange(Enumerable.Repeat(empty, 4));
                }
            }

            // The three coordinate columns are always written, whatever the options say. Missing
            // or NaN values become null. For example, with X=1000 and Y=2000, NorthingEasting
            // writes 1000 then 2000, and any other order writes 2000 then 1000.
            if (localGridPosition != null)
            {
                // The first column follows the configured coordinate order, as the columns do: the
                // northing (X) first only with NorthingEasting, else the easting (Y).
                var firstCoordinate = coordinateOrder != CoordinateOrder.NorthingEasting
                    ? localGridPosition.Y.ToDistanceInUnit(LinearUnit)
                    : localGridPosition.X.ToDistanceInUnit(LinearUnit);
                values.Add(double.IsNaN(firstCoordinate) ? null : (object)firstCoordinate);

                var secondCoordinate = coordinateOrder != CoordinateOrder.NorthingEasting
                    ? localGridPosition.X.ToDistanceInUnit(LinearUnit)
                    : localGridPosition.Y.ToDistanceInUnit(LinearUnit);
                values.Add(double.IsNaN(secondCoordinate) ? null : (object)secondCoordinate);

                // A position without Z is treated as NaN, so its height column holds null.
                var height = localGridPosition.HasZ() ? localGridPosition.Z.ToDistanceInUnit(LinearUnit) : double.NaN;
                values.Add(double.IsNaN(height) ? null : (object)height);
            }
            else
            {
                values.Add(null);
                values.Add(null);
                values.Add(null);
            }

            if (shapeFileExportOptions.IncludePointsStandardDeviation)
            {
                // When this option is set, three columns are always added. They are null if there
                // is no quality or if the computation fails.
                double sigmaX = 0, sigmaY = 0, sigmaZ = 0;
                var quality = localGridPosition?.Quality;

                if (quality != null && quality.ComputeStandardDeviations(out sigmaX, out sigmaY, out sigmaZ))
                {
                    // The sigmas follow the same order as the coordinates, so each
                    // accuracy sits next to its coordinate.
                    values.Add(coordinateOrder != CoordinateOrder.NorthingEasting ? sigmaY.ToDistanceInUnit(LinearUnit) : sigmaX.ToDistanceInUnit(LinearUnit));
                    values.Add(coordinateOrder != CoordinateOrder.NorthingEasting ? sigmaX.ToDistanceInUnit(LinearUnit) : sigmaY.ToDistanceInUnit(LinearUnit));
                    values.Add(sigmaZ.ToDistanceInUnit(LinearUnit));
                }
                else
                {
                    values.Add(null);
                    values.Add(null);
                    values.Add(null);
                }
            }

            if (shapeFileExportOptions.IncludePointsCoordinateQuality)
            {
                double positionQuality = 0, horizontalQuality = 0, heightQuality = 0;
                var quality = localGridPosition?.Quality;

                // The values are appended as horizontal, position, height, which differs from the
                // order of the out parameters (position, horizontal, height).
                if (quality != null && quality.ComputeCoordinateQuality(out positionQuality, out horizontalQuality, out heightQuality))
                {
                    values.Add(horizontalQuality.ToDistanceInUnit(LinearUnit));
                    values.Add(positionQuality.ToDistanceInUnit(LinearUnit));
                    values.Add(heightQuality.ToDistanceInUnit(LinearUnit));
                }
                else
                {
                    values.Add(null);
                    values.Add(null);
                    values.Add(null);
                }
            }

            return values.ToArray();
        }

        /// <summary>
        /// Builds one area row, in the same column order as GetAreaFieldDescriptors.
        /// </summary>
        private object[] GetFieldDescriptorsValues(IFeature area, ExtendedArea extendedArea, CodeKind sourceCodeKind)
        {
            var values = new List<object>
            {
                area.FeatureId
            };

            if (shapeFileExportOptions.IncludeLinesAreasDateTime)
            {
                values.Add(DateTimeFormatter.Default.ToString(area.DateTime));
            }

            if (shapeFileExportOptions.IncludeLinesAreasPointCount)
            {
                // The points are materialized into a list only so they can be counted.
                var points = area.QueryPoints().ToList();
                values.Add(points.Count);
            }

            if (shapeFileExportOptions.IncludeLinesAreasLength)
            {
                // AREA prefers the full area, then the 2D area, and writes 0 when both are NaN;
                // unlike the point coordinates, it never writes null. LENGTH follows the same rule
                // for the perimeter, using the linear unit.
                values.Add(double.IsNaN(extendedArea.Area)
                    ? (double.IsNaN(extendedArea.Area2D) ? 0d : extendedArea.Area2D.ToAreaInUnit(AreaUnit))
                    : extendedArea.Area.ToAreaInUnit(AreaUnit));
                values.Add(double.IsNaN(extendedArea.Perimeter)
                    ? (double.IsNaN(extendedArea.Perimeter2D) ? 0d : extendedArea.Perimeter2D.ToDistanceInUnit(LinearUnit))
                    : extendedArea.Perimeter.ToDistanceInUnit(LinearUnit));
            }

            CodeKind codeKind;
            // GetCodeInstance reports which code kind it found. That kind and sourceCodeKind
            // decide the trailing code and attribute values, which must match the code columns
            // built from GetAreaFieldDescriptors.
            var codeInstance = GetCodeInstance(area, out codeKind);
            values.AddRange(GetFieldDescriptorsValues(codeInstance, codeKind, sourceCodeKind));

            return values.ToArray();
        }
    }
}
