/*
 * Builds the dBase attribute rows and column layouts that accompany exported lines, alignments and
 * technical points, and resolves point coordinates into a local grid. The value builders and the
 * descriptor builders read the same export option flags in the same order, so each row's values
 * line up with the columns declared for it. The shared code builder appends code name,
 * description, group and attribute values at the end of line and alignment rows. Code data comes
 * from codeLookupTable. Coordinates not already in the local grid pass through
 * transformationSetProvider, and the position comes back null when that provider is absent.
 */
namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    using System;
    using System.Collections.Generic;
    using DBase;
    using Dom;
    using Dom.Coding;
    using Dom.Data;
    using Dom.Extended.Features;
    using Dom.Features;
    using Dom.Persistence.Settings;

    using Math.Units;
    using Geometry.Contracts;
    using Geomatics.Contracts.CoordinateSystems;
    using System.Linq;

    internal partial class ShapeFileExport
    {


        /// <summary>
        /// Produces the code columns of one row: name, description, group, then one value per
        /// attribute the code defines, each included only when its option is on. A Point source
        /// kind selects the point options; every other kind, including LineArea and Alignment,
        /// selects the lines-and-areas options.
        /// </summary>
        private IEnumerable<object> GetFieldDescriptorsValues(
            ICodeInstance codeInstance,
            CodeKind codeKind,
            CodeKind sourceCodeKind)
        {
            var list = new List<object>();
            // Reused across the attribute loop; each TryGetAttributeValue call overwrites it
            // through its out parameter.
            object attribValue = null;

            // A null instance, a missing lookup table or a failed lookup all take the else branch,
            // which writes empty strings for the enabled name, description and group columns so
            // those columns keep their place; that branch writes no attribute values.
            if (codeInstance != null
                && this.codeLookupTable != null
                && this.codeLookupTable.TryGet(codeInstance, codeKind, out var ci))
            {
                if (sourceCodeKind == CodeKind.Point
                        ? this.shapeFileExportOptions.IncludePointsCode
                        : this.shapeFileExportOptions.IncludeLinesAreasCode)
                {
                    // A code that resolves but has no Code object still yields an empty string
                    // rather than dropping the column.
                    list.Add(ci.Code?.Name ?? "");
                }

                if (sourceCodeKind == CodeKind.Point
                        ? this.shapeFileExportOptions.IncludePointsCodeDescription
                        : this.shapeFileExportOptions.IncludeLinesAreasCodeDescription)
                {
                    list.Add(ci.Code?.Description ?? "");
                }

                if (sourceCodeKind == CodeKind.Point
                        ? this.shapeFileExportOptions.IncludePointsCodeGroup
                        : this.shapeFileExportOptions.IncludeLinesAreasCodeGroup)
                {
                    // The group comes from ci.CodeGroup, independent of ci.Code, so it can be
                    // filled even when Code is null.
                    list.Add(ci.CodeGroup?.Name ?? "");
                }

                // Attributes are written only when the code defines some, and values follow the
                // order of the code's own attribute list, not the instance's.
                if (ci.Code?.Attributes != null &&
                        (sourceCodeKind == CodeKind.Point
                            ? this.shapeFileExportOptions.IncludePointsCodeAttributes
                            : this.shapeFileExportOptions.IncludeLinesAreasCodeAttributes))
                {
                    // The instance's attribute collection is only checked for null; each value is
                    // fetched by attribute name through the lookup table.
                    var attribs = codeInstance.Attributes;

                    foreach (var attribute in ci.Code.Attributes)
                    {
                        // An instance without attributes, an attribute the lookup cannot find, or
                        // a null value each yields an empty string, so every defined attribute
                        // fills exactly one slot.
                        if (attribs != null &&
                                this.codeLookupTable.TryGetAttributeValue(
                                        codeInstance,
                                        codeKind,
                                        attribute.Name,
                                        out attribValue) && attribValue != null)
                        {
                            // A value stays numeric only when its runtime type matches the
                            // declared type: an Int attribute holding an int or long, or a Real
                            // holding a double. Anything else, such as an Int attribute holding a
                            // double or a Real holding a boxed int, falls to default and is
                            // written as its ToString text.
                            switch (attribute.AttributeType)
                            {
                                case CodeAttributeType.Int when attribValue is int || attribValue is long:
                                case CodeAttributeType.Real when attribValue is double:
                                    list.Add(attribValue);
                                    break;

                                default:
                                    list.Add(attribValue.ToString());
                                    break;
                            }
                        }
                        else
                        {
                            list.Add("");
                        }
                    }
                }
            }
            else
            {
                if (sourceCodeKind == CodeKind.Point
                        ? this.shapeFileExportOptions.IncludePointsCode
                        : this.shapeFileExportOptions.IncludeLinesAreasCode)
                {
                    list.Add("");
                }

                if (sourceCodeKind == CodeKind.Point
                        ? this.shapeFileExportOptions.IncludePointsCodeDescription
                        : this.shapeFileExportOptions.IncludeLinesAreasCodeDescription)
                {
                    list.Add("");
                }

                if (sourceCodeKind == CodeKind.Point
                        ? this.shapeFileExportOptions.IncludePointsCodeGroup
                        : this.shapeFileExportOptions.IncludeLinesAreasCodeGroup)
                {
                    list.Add("");
                }
            }

            return list;
        }

        /// <summary>
        /// Builds one line row in the column order of GetLineFieldDescriptors: ID, optional
        /// CREATED, PNT_COUNT and LENGTH, then the code columns. The ID is written as the feature
        /// id's string.
        /// </summary>
        private object[] GetFieldDescriptorsValues(IFeature line, ExtendedLine extendedLine)
        {
            var list = new List<object> { line.FeatureId.ToString() };

            if (this.shapeFileExportOptions.IncludeLinesAreasDateTime)
            {
                list.Add(new DateTimeFormatter().ToString(line.DateTime));
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasPointCount)
            {
                // The point sequence is materialized only to count it; an empty sequence gives 0.
                var vertices = line.QueryPoints().ToList();

                list.Add(vertices.Count);
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasLength)
            {
                // Prefers the 3D length, falls back to the 2D length when the 3D one is NaN, and
                // writes 0 when both are NaN. For example, Length NaN and Length2D 12.5 gives 12.5
                // converted by ToDistanceInUnit into LinearUnit.
                list.Add(
                    double.IsNaN(extendedLine.Length)
                        ? (double.IsNaN(extendedLine.Length2D)
                            ? 0
                            : extendedLine.Length2D.ToDistanceInUnit(this.LinearUnit))
                        : extendedLine.Length.ToDistanceInUnit(this.LinearUnit));
            }

            // GetCodeInstance reports the code kind through codeKind, which drives the lookup,
            // while LineArea only chooses the lines-and-areas option flags.
            list.AddRange(
                this.GetFieldDescriptorsValues(
                    GetCodeInstance(line, out var codeKind),
                    codeKind,
                    CodeKind.LineArea));

            return list.ToArray();
        }

        /// <summary>
        /// Same layout as the line overload, but the ID slot holds the FeatureId value itself
        /// rather than its string. The code columns are built with the Alignment kind, which still
        /// uses the lines-and-areas options.
        /// </summary>
        private object[] GetFieldDescriptorsValues(IFeature alignment, ExtendedAlignment extendedAlignment)
        {
            var list = new List<object> { alignment.FeatureId };

            if (this.shapeFileExportOptions.IncludeLinesAreasDateTime)
            {
                list.Add(new DateTimeFormatter().ToString(alignment.DateTime));
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasPointCount)
            {
                var vertices = alignment.QueryPoints().ToList();

                list.Add(vertices.Count);
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasLength)
            {
                list.Add(
                    double.IsNaN(extendedAlignment.Length)
                        ? (double.IsNaN(extendedAlignment.Length2D)
                            ? 0
                            : extendedAlignment.Length2D.ToDistanceInUnit(this.LinearUnit))
                        : extendedAlignment.Length.ToDistanceInUnit(this.LinearUnit));
            }

            list.AddRange(
                this.GetFieldDescriptorsValues(
                    GetCodeInstance(alignment, out var codeKind),
                    codeKind,
                    CodeKind.Alignment));

            return list.ToArray();
        }

        /// <summary>
        /// Declares the line and area columns in the order the line value builder fills them;
        /// adding, removing or reordering a column here needs the same change there, or values land
        /// under the wrong names.
        /// </summary>
        private IEnumerable<DbaseFieldDescriptor> GetLineFieldDescriptors(string codeId, CodeKind codeKind)
        {
            var list = new List<DbaseFieldDescriptor>
            {
                new DbaseFieldDescriptor { Name = "ID", DbaseType = 'C', Length = 254, DecimalCount = 0 }
            };

            if (this.shapeFileExportOptions.IncludeLinesAreasDateTime)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CREATED", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasPointCount)
            {
                list.Add(new DbaseFieldDescriptor { Name = "PNT_COUNT", DbaseType = 'N', Length = 10, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasLength)
            {
                // N with length 18 and 8 decimals leaves nine characters before the decimal point,
                // sign included, so lengths up to 999999999 in LinearUnit fit.
                list.Add(new DbaseFieldDescriptor { Name = "LENGTH", DbaseType = 'N', Length = 18, DecimalCount = 8 });
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasCode)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CODE", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasCodeDescription)
            {
                list.Add(new DbaseFieldDescriptor { Name = "DESCRIPTN", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasCodeGroup)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CODE_GROUP", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludeLinesAreasCodeAttributes)
            {
                // Attribute columns come last, matching where the value builder appends attribute
                // values.
                list.AddRange(this.GetCodeAttributesFieldDescriptors(codeId, codeKind));
            }

            return list;
        }

        /// <summary>
        /// Returns the point's position in the local grid, or null when the point is null or a
        /// conversion is needed but transformationSetProvider is absent. A technical point is
        /// tested first and converted from itself; a bare IPosition is converted together with
        /// dataSource; any other point is wrapped in a Position tagged with crs and converted like
        /// one.
        /// </summary>
        private IPosition GetLocalGridPosition(
            IPoint3 point,
            IDataSource dataSource,
            ICoordinateReferenceSystem crs)
        {
            var technicalPoint = point as ITechnicalPoint;

            if (technicalPoint != null)
            {
                // A direct cast: a Position of a type that is not IPosition throws here instead of
                // falling through.
                var position = (IPosition)technicalPoint.Position;

                // Positions already in the local grid are returned as they are, without needing
                // the provider.
                if (position.IsLocalGrid())
                {
                    return position;
                }

                if (this.transformationSetProvider == null)
                {
                    return null;
                }

                return this.transformationSetProvider.Convert(technicalPoint).LocalGridPosition;
            }

            var localGridPosition = point as IPosition;

            if (localGridPosition != null)
            {
                if (localGridPosition.IsLocalGrid())
                {
                    return localGridPosition;
                }

                if (this.transformationSetProvider == null)
                {
                    return null;
                }

                return this.transformationSetProvider.Convert(dataSource, localGridPosition).LocalGridPosition;
            }

            // Null is tested only after both type checks, since an as-cast of null yields null and
            // falls through to here.
            if (point == null)
            {
                return null;
            }

            // The caller's crs is attached so the conversion knows the source system of the raw
            // coordinates.
            var gridPosition = new Position(point);
            gridPosition.CRS = crs;

            if (this.transformationSetProvider == null)
            {
                return null;
            }

            return this.transformationSetProvider.Convert(dataSource, gridPosition).LocalGridPosition;
        }

        /// <summary>
        /// Declares the technical point columns: NAME and TYPE always, then optional date and code
        /// columns, code attributes, CODE_INFO and annotations, then coordinates in
        /// coordinateOrder, ELEVATION always, then optional standard deviations and coordinate
        /// quality. Unlike the line layout, attribute columns are followed by further columns, so
        /// the point value builder must keep this exact order.
        /// </summary>
        private IEnumerable<DbaseFieldDescriptor> GetTechnicalPointFieldDescriptors(string codeId, CodeKind codeKind)
        {
            var list = new List<DbaseFieldDescriptor>
            {
                new DbaseFieldDescriptor { Name = "NAME", DbaseType = 'C', Length = 254, DecimalCount = 0 },
                new DbaseFieldDescriptor { Name = "TYPE", DbaseType = 'C', Length = 254, DecimalCount = 0 }
            };

            if (this.shapeFileExportOptions.IncludePointsDateTime)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CREATED", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludePointsCode)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CODE", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludePointsCodeDescription)
            {
                list.Add(new DbaseFieldDescriptor { Name = "DESCRIPTN", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludePointsCodeGroup)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CODE_GROUP", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludePointsCodeAttributes)
            {
                list.AddRange(this.GetCodeAttributesFieldDescriptors(codeId, codeKind));
            }

            if (this.shapeFileExportOptions.IncludePointsCodeInformation)
            {
                list.Add(new DbaseFieldDescriptor { Name = "CODE_INFO", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            if (this.shapeFileExportOptions.IncludePointsAnnotations)
            {
                // The four annotation columns come and go together under one option.
                list.Add(new DbaseFieldDescriptor { Name = "ANNODE_LA", DbaseType = 'C', Length = 254, DecimalCount = 0 });
                list.Add(new DbaseFieldDescriptor { Name = "ANNODE_LO", DbaseType = 'C', Length = 254, DecimalCount = 0 });
                list.Add(new DbaseFieldDescriptor { Name = "ANNODE_LE", DbaseType = 'C', Length = 254, DecimalCount = 0 });
                list.Add(new DbaseFieldDescriptor { Name = "ANNODE_LV", DbaseType = 'C', Length = 254, DecimalCount = 0 });
            }

            // The horizontal coordinate columns swap with coordinateOrder, as do the standard
            // deviation columns below; ELEVATION and STDEV_H keep their place after each pair.
            if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
            {
                list.Add(new DbaseFieldDescriptor { Name = "NORTHING", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                list.Add(new DbaseFieldDescriptor { Name = "EASTING", DbaseType = 'N', Length = 18, DecimalCount = 8 });
            }
            else
            {
                list.Add(new DbaseFieldDescriptor { Name = "EASTING", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                list.Add(new DbaseFieldDescriptor { Name = "NORTHING", DbaseType = 'N', Length = 18, DecimalCount = 8 });
            }

            list.Add(new DbaseFieldDescriptor { Name = "ELEVATION", DbaseType = 'N', Length = 18, DecimalCount = 8 });

            if (this.shapeFileExportOptions.IncludePointsStandardDeviation)
            {
                if (this.coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    list.Add(new DbaseFieldDescriptor { Name = "STDEV_N", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                    list.Add(new DbaseFieldDescriptor { Name = "STDEV_E", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                }
                else
                {
                    list.Add(new DbaseFieldDescriptor { Name = "STDEV_E", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                    list.Add(new DbaseFieldDescriptor { Name = "STDEV_N", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                }

                list.Add(new DbaseFieldDescriptor { Name = "STDEV_H", DbaseType = 'N', Length = 18, DecimalCount = 8 });
            }

            if (this.shapeFileExportOptions.IncludePointsCoordinateQuality)
            {
                // The three coordinate quality columns are added together as numeric fields.
                list.Add(new DbaseFieldDescriptor { Name = "CQ_5", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                list.Add(new DbaseFieldDescriptor { Name = "CQ_50", DbaseType = 'N', Length = 18, DecimalCount = 8 });
                list.Add(new DbaseFieldDescriptor { Name = "CQ_95", DbaseType = 'N', Length = 18, DecimalCount = 8 });
            }

            return list;
        }

        /// <summary>
        /// Resolves the point through GetLocalGridPosition and splits it into shape X, Y and Z
        /// converted to LinearUnit, returning the position itself as well. False means no local
        /// grid position was found.
        /// </summary>
        private bool TryGetLocalGridPosition(
            IPoint3 point,
            IDataSource dataSource,
            ICoordinateReferenceSystem sourceCRS,
            out double x,
            out double y,
            out double z,
            out IPosition localGridPosition)
        {
            // Every output starts at the same fill value and keeps it wherever the position lacks
            // that component or the method returns false.
            x = -1.01e+39;
            y = -1.01e+39;
            z = -1.01e+39;

            localGridPosition = this.GetLocalGridPosition(point, dataSource, sourceCRS);

            if (localGridPosition == null)
            {
                return false;
            }

            // Horizontal and vertical parts are checked separately: a position with only a
            // horizontal component returns true with z still at the sentinel.
            // A shape's X is the easting and its Y the northing; a position holds the northing first.
            if (localGridPosition.HasXY())
            {
                x = localGridPosition.GetY().ToDistanceInUnit(this.LinearUnit);
                y = localGridPosition.GetX().ToDistanceInUnit(this.LinearUnit);
            }

            if (localGridPosition.HasZ())
            {
                z = localGridPosition.GetZ().ToDistanceInUnit(this.LinearUnit);
            }

            return true;
        }
    }
}
