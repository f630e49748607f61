/*
 * Writes technical points and free codes from a data context to a delimited text file, one row per
 * export record. ExportAsciiFile takes the column order from the template and pulls records lazily
 * from GetAsciiExportData. It writes a header just before the first record, then one delimited row
 * per record. The internal GetAsciiExportData overload picks its source: the context's query cache
 * when previewing, otherwise a catalog read. It hands points and free codes to the private
 * iterator, which decides per point which rows to yield from the template's mode, role lists and
 * out-of-sight setting, then appends free-code rows.
 */
namespace Alrinor.Sprout.Data.Ascii.Export
{
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    
    internal sealed partial class AsciiExportModel
    {
        #region Fields

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the single instance once, on the first access
        /// to Instance, even when several threads read it at the same time.
        /// </summary>
        private static readonly Lazy<AsciiExportModel> InstanceField = new Lazy<AsciiExportModel>(() => new AsciiExportModel());

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Private so that Instance is the only way to obtain the object.
        /// </summary>
        private AsciiExportModel()
        {
        }

        #endregion

        /// <summary>
        /// Gets the singelton instance.
        /// </summary>
        public static AsciiExportModel Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Writes the template's columns for every record to the file, creating or overwriting it.
        /// The columns are the ColumnOrder entries that are also in AsciiItems. When none match,
        /// the list is empty and each data row is written as an empty line.
        /// </summary>
        public ExportResult ExportAsciiFile(DataContext context, FileInfo fileInfo, IAsciiExportTemplate template)
        {
            var colOrder = GetColumnOrder(template.ColumnOrder, new HashSet<string>(template.AsciiItems));
            if (colOrder == null)
            {
                colOrder = new List<string>();
            }

            var columnOrder = colOrder;
            using (var fileWriter = File.CreateText(fileInfo.FullName))
            {
                // hasHeader starts true when no header is wanted, so SaveHeader is skipped.
                // Otherwise the header is written just before the first record, so an export that
                // yields no records gives a file with no header.
                var hasHeader = !template.ExportHeader;
                foreach (var asciiExportData in this.GetAsciiExportData(context, template, columnOrder, false))
                {
                    if (!hasHeader)
                    {
                        hasHeader = SaveHeader(fileWriter, columnOrder, template);
                    }

                    Save(fileWriter, columnOrder, template, asciiExportData);
                }
            }

            return new ExportResult(fileInfo);
        }

        /// <summary>
        /// Preview reuses the context's query cache and code lookup table when both exist;
        /// otherwise entities are read from the catalog. The result is lazy, so no row is built
        /// until the caller enumerates it.
        /// </summary>
        internal IEnumerable<IAsciiExportData> GetAsciiExportData(DataContext context, IAsciiExportTemplate template, IList<string> columnOrder, bool isPreview)
        {
            if (isPreview && context.QueryCache != null && context.CodeLookupTable != null)
            {
                return this.GetAsciiExportData(
                    new AsciiExportDataProvider(context, context.CodeLookupTable, template),
                    context.QueryCache.TechnicalPoints, context.QueryCache.FreeCodes, columnOrder, isPreview);
            }

            var catalog = context.Catalog;
            // RowOrder must hold at least one entry, because First throws on an empty sequence.
            // Free codes are read from the catalog only when the template asks for them and its
            // first row entry is the free-code name. Otherwise OfType<FreeCode> below yields
            // nothing and the free-code pass emits no rows.
            var isFreeCodesScan = template.RowOrder.First() == ColumnContentKind.FreeCodeName.ToString();
            var exportFreeCodes = template.ExportFreeCodes && isFreeCodesScan;
            var types = new List<Type>
                            {
                                typeof(CodeLookupTable),
                                typeof(TechnicalPoint),
                            };
            if (exportFreeCodes)
            {
                types.Add(typeof(FreeCode));
            }

            using (var readUnit = catalog.BeginRead())
            {
                var entities = readUnit.Get<Entity>(types);
                var codeLookupTable = entities.OfType<CodeLookupTable>().FirstOrDefault();
                // The lookup table is synchronized before the provider uses it; when the catalog
                // holds none, the provider gets null.
                codeLookupTable?.Synchronize();
                return this.GetAsciiExportData(
                    new AsciiExportDataProvider(context, codeLookupTable, template),
                    entities.OfType<TechnicalPoint>(), entities.OfType<FreeCode>(), columnOrder, isPreview);
            }
        }

        /// <summary>
        /// Keeps the entries of columnOrder that also occur in asciiItems, in columnOrder's order
        /// and with duplicates kept; for example, order [A, B, C] with items {C, A} gives [A, C].
        /// Returns null rather than an empty list when nothing matches, and callers must handle
        /// that.
        /// </summary>
        private static IList<string> GetColumnOrder(IEnumerable<string> columnOrder, ICollection<string> asciiItems)
        {
            var columnOrderList = columnOrder.Where(asciiItems.Contains).ToList();
            if (columnOrderList.Count != 0)
            {
                return columnOrderList;
            }

            return null;
        }

        /// <summary>
        /// Same filtering, but the column order comes from the field keys of one export record,
        /// converted to their names. The record must be an IAsciiExportData or the cast throws.
        /// </summary>
        private static IList<string> GetColumnOrder(object asciiExportData, ICollection<string> asciiItems)
        {
            return GetColumnOrder(((IAsciiExportData)asciiExportData).Fields.Keys.Select(value => value.ToString()), asciiItems);
        }

        /// <summary>
        /// Builds one delimited row. Names that do not parse as a ColumnContentKind are skipped
        /// entirely. A parsed column with no value in the record adds an empty string, so column
        /// positions still line up with the header.
        /// </summary>
        private static void Save(object writer, IList<string> columnOrder, object template, object asciiExportData)
        {
            string prefix = null;
            var rowBuilder = new StringBuilder();
            foreach (var columnName in columnOrder)
            {
                ColumnContentKind contentKind;
                if (!Enum.TryParse(columnName, out contentKind))
                {
                    continue;
                }

                string value;
                if (!((IAsciiExportData)asciiExportData).Fields.TryGetValue(contentKind, out value))
                {
                    value = string.Empty;
                }

                // The delimiter goes before every value except the first one written; prefix is
                // set only after the first value, so the row never starts with a delimiter.
                if (prefix != null)
                {
                    rowBuilder.Append(prefix);
                }
                else
                {
                    prefix = ((IAsciiTemplate)template).Delimiter;
                }

                rowBuilder.Append(value);
            }

            var row = rowBuilder.ToString();
            // With a one-character delimiter, trailing delimiters are stripped, so empty trailing
            // columns vanish: values "a", "", "" with ";" give "a;;" and then "a". This also
            // strips that character where it ends the last value itself. Multi-character
            // delimiters are left as written.
            if (((IAsciiTemplate)template).Delimiter.Length == 1)
            {
                row = row.TrimEnd(((IAsciiTemplate)template).Delimiter[0]);
            }

            ((TextWriter)writer).WriteLine(row);
        }

        /// <summary>
        /// Writes the header in the same layout as Save and with the same skip rule, so header and
        /// data columns line up. Each cell is the resource string looked up for the column name
        /// under RoleNames, and no trailing delimiters are trimmed. Always returns true, which
        /// ExportAsciiFile stores to stop further header writes.
        /// </summary>
        private static bool SaveHeader(object writer, ICollection<string> columnOrder, object template)
        {
            string prefix = null;
            var rowBuilder = new StringBuilder();
            foreach (var columnName in columnOrder)
            {
                ColumnContentKind contentKind;
                if (!Enum.TryParse(columnName, out contentKind))
                {
                    continue;
                }

                if (prefix != null)
                {
                    rowBuilder.Append(prefix);
                }
                else
                {
                    prefix = ((IAsciiTemplate)template).Delimiter;
                }

                rowBuilder.Append(ResourceProvider.GetResourceStringByType(columnName, typeof(RoleNames)));
            }

            var headerRow = rowBuilder;
            ((TextWriter)writer).WriteLine((object)headerRow);
            return true;
        }

        /// <summary>
        /// Yields point rows first, then free-code rows. Each point may give a row for itself and
        /// rows for its augmented points. Which rows appear depends on the template's ProjectMode,
        /// its completion and averaging role lists, OmitIncompletePoints and OutOfSight.
        /// </summary>
        private IEnumerable<IAsciiExportData> GetAsciiExportData(
            AsciiExportDataProvider exportProvider,
            IEnumerable<TechnicalPoint> technicalPoints,
            IEnumerable<FreeCode> freeCodes,
            IList<string> columnOrder,
            bool isPreview)
        {
            // Averaging is on whenever the template lists point roles. It then limits which
            // completed points export directly and which role the augmented points are reduced to.
            var isAverageActivated = exportProvider.Template.PointRoleList.Count > 0;
            var isFreeCodeActivated = exportProvider.Template.FreeCodeOperator != FreeCodeOperator.None;
            var nameComparer = NaturalStringComparer.DefaultInstance;
            // Points whose raw data was deleted are dropped. When a query cache exists, a point is
            // kept only when none of its features is a library object; without a cache no point
            // is dropped by this check. Sorting uses natural order on the representation label, or on the
            // point name when there is no representation.
            var tpArray = technicalPoints
                .Where(tp => !tp.IsRawDataDeleted())
                .Where(tp =>
                {
                    return exportProvider.DataContext.QueryCache == null
                        || !exportProvider.DataContext.QueryCache.TechnicalPointToFeature[tp].Any(f => f.IsLibraryObject());
                })
                .OrderBy(tp =>
                    {
                        var representation = tp.Representation();
                        return representation != null ? representation.Label : tp.Name;
                    }, nameComparer);
            foreach (var tp in tpArray)
            {
                var pointRole = tp.PointRole;
                var isMainRole = pointRole.IsMainRole();
                // In Map mode every point counts as completed; otherwise only points whose role is
                // part of the completion roles do.
                var isCompleted = (((IAsciiExportTemplate)exportProvider.Template).ModeType == ProjectMode.Map) || pointRole.IsPartOf(exportProvider.Template.CompletionRoleTypes);
                var isAverageRole = exportProvider.Template.PointRoleList.Contains(pointRole);
                // The point itself is exported directly in Map mode, or when it is completed and
                // either averaging is off or its role is one of the averaging roles.
                if (((IAsciiExportTemplate)exportProvider.Template).ModeType == ProjectMode.Map || (isCompleted && (!isAverageActivated || isAverageRole)))
                {
                    var exportData = exportProvider.ExportData(tp, GeometryCalculationPointOptions.None, false);
                    if (exportData != null)
                    {
                        // A main role is yielded here and then falls through to the
                        // augmented-point pass below, unless incomplete points are omitted or the
                        // mode is point mode without averaging. A
                        // non-main role that is not omitted stops after this single row.
                        if (isMainRole)
                        {
                            yield return exportData;
                            if (((IAsciiExportTemplate)exportProvider.Template).ModeType == ProjectMode.Point && !isAverageActivated)
                            {
                                continue;
                            }
                        }
                        else if (exportProvider.Template.OutOfSight != OutOfSightState.OmitOutOfSight)
                        {
                            yield return exportData;
                            continue;
                        }
                    }
                    else if (((IAsciiExportTemplate)exportProvider.Template).ModeType == ProjectMode.Map)
                    {
                        continue;
                    }
                }

                // Every point not finished above reaches the augmented pass, including points that
                // were never exported directly; this option drops them all.
                if (exportProvider.Template.OmitIncompletePoints)
                {
                    continue;
                }

                List<IPoint3> rolePoint3s = null;
                // Most branches break after one export, so only a main role whose out-of-sight
                // rows are kept goes on through every augmented point.
                foreach (var augmentedTechnicalPoint in tp.CreateAugmentedPoints(isPreview))
                {
                    // A non-main role with out-of-sight rows omitted adds no augmented rows.
                    if (!isMainRole && exportProvider.Template.OutOfSight == OutOfSightState.OmitOutOfSight)
                    {
                        continue;
                    }

                    // Point mode without averaging exports the original point once, not an
                    // augmented one, and then stops.
                    if (((IAsciiExportTemplate)exportProvider.Template).ModeType == ProjectMode.Point && !isAverageActivated)
                    {
                        var exportData = exportProvider.ExportData(tp, GeometryCalculationPointOptions.None, false);
                        if (exportData != null)
                        {
                            yield return exportData;
                        }

                        break;
                    }

                    // Each augmented point is reduced to the averaging roles when averaging is on,
                    // otherwise to the completion roles. A point with no such part is skipped.
                    var technicalPoint = isAverageActivated
                        ? augmentedTechnicalPoint.PartOf(exportProvider.Template.PointRoleList)
                        : augmentedTechnicalPoint.PartOf(exportProvider.Template.CompletionRoleTypes);

                    if (technicalPoint == null)
                    {
                        continue;
                    }

                    if (((IAsciiExportTemplate)exportProvider.Template).ModeType == ProjectMode.Point)
                    {
                        // In preview, cloned coordinates are gathered across augmented points, and
                        // a single row is exported once as many have been collected as the
                        // original point has points. For example, with three points the first two
                        // iterations yield nothing and the third exports with all three
                        // coordinates.
                        if (isPreview)
                        {
                            rolePoint3s = rolePoint3s ?? new List<IPoint3>(tp.Points.Value.Count);

                            rolePoint3s.Add(technicalPoint.Point3.Clone());
                            if (rolePoint3s.Count == tp.Points.Value.Count)
                            {
                                var exportData = exportProvider.ExportData(technicalPoint, GeometryCalculationPointOptions.None, false, rolePoint3s);
                                if (exportData != null)
                                {
                                    yield return exportData;
                                }
                            }
                        }
                        else
                        {
                            var exportData = exportProvider.ExportData(technicalPoint, GeometryCalculationPointOptions.None, false);
                            if (exportData != null)
                            {
                                yield return exportData;
                            }
                        }
                    }
                    else
                    {
                        var exportData = exportProvider.ExportData(technicalPoint, GeometryCalculationPointOptions.None, false);
                        if (exportData != null)
                        {
                            yield return exportData;
                        }
                        else
                        {
                            // A failed export skips the break check below, so the next augmented
                            // point is tried even for roles that stop after one row.
                            continue;
                        }
                    }

                    if (!isMainRole || exportProvider.Template.OutOfSight == OutOfSightState.OmitOutOfSight)
                    {
                        break;
                    }
                }
            }

            // Free-code rows come after all point rows.
            if (freeCodes == null || exportProvider.Template == null)
            {
                yield break;
            }
            else
            {
                if (exportProvider.Template.FreeCodeOperator != FreeCodeOperator.None)
                {
                    // The filtered free codes are sorted newest first by absolute time, so the
                    // First lookups below favour the newest code.
                    var freeCodeList = GetFreeCodeListAndCheckRequiredConditions(exportProvider, freeCodes, columnOrder, isPreview).OrderByDescending(FreeCodeExtensions.AbsoluteDateTime).ToList();
                    if (freeCodeList.Count > 0)
                    {
                        // Only free codes whose export has a FreeCodeName value are kept. Each
                        // becomes a tuple of that name, its absolute time, the code and its export
                        // record.
                        var fcArray = freeCodeList
                            .Select(
                                fc =>
                                {
                                    var fcExportData = exportProvider.ExportFreeCode(fc, isPreview);
                                    return fcExportData != null && fcExportData.Fields.ContainsKey(ColumnContentKind.FreeCodeName) ? Tuple.Create(fcExportData.Fields[ColumnContentKind.FreeCodeName], fc.AbsoluteDateTime(), fc, fcExportData) : null;
                                }).Where(t => t != null).ToArray();
                        // One row per distinct exported name, in order of first appearance, which
                        // is newest name first.
                        foreach (var freeCodeName in fcArray.Select(t => t.Item1).Distinct())
                        {
                            IAsciiExportData freeCodeExportData = null;
                            // Fallback code for the default operator: the newest code whose
                            // representation label equals the name. First throws if no label
                            // matches.
                            var freeCode = freeCodeList.First(fc => fc.RepresentationOrEmpty().Label == freeCodeName);
                switch (exportProvider.Template.FreeCodeOperator)
                {
                    case FreeCodeOperator.Newest:
                    {
                        var tempArray = (from c in fcArray where c.Item1 == freeCodeName select c).ToArray();
                        if (tempArray.Length > 0)
                        {
                            var maxUnixTimestamp = tempArray.Max(t => t.Item2);
                            // When several codes share the newest time, Last takes the one that
                            // comes last in the newest-first order.
                            var freeCodeNewest = tempArray.Last(t => t.Item2 == maxUnixTimestamp);
                            freeCode = freeCodeNewest.Item3;
                            freeCodeExportData = freeCodeNewest.Item4;
                        }

                        break;
                    }

                    case FreeCodeOperator.Oldest:
                    {
                        var tempArray = (from c in fcArray where c.Item1 == freeCodeName select c).ToArray();
                        if (tempArray.Length > 0)
                        {
                            var minUnixTimestamp = tempArray.Min(t => t.Item2);
                            // Ties at the oldest time go to the first such entry in the array.
                            var freeCodeInitial = tempArray.First(t => t.Item2 == minUnixTimestamp);
                            freeCode = freeCodeInitial.Item3;
                            freeCodeExportData = freeCodeInitial.Item4;
                        }

                        break;
                    }

                    default:
                        break;
                }

                            // For operators other than Newest and Oldest, the record is exported
                            // again from the fallback code.
                            if (freeCodeExportData == null)
                            {
                                freeCodeExportData = exportProvider.ExportFreeCode(freeCode, isPreview);
                            }

                            if (freeCodeExportData != null)
                            {
                                yield return freeCodeExportData;
                            }
                        }
                    }
                }
                else
                {
                    // Without an operator, free codes are exported newest first, up to
                    // FreecodeLimit rows. Codes whose export is null do not count toward the
                    // limit, and a limit of zero or less yields none.
                    var exportFreecodes = from freeCode in freeCodes orderby freeCode.AbsoluteDateTime() descending select freeCode;

                    var frecodeCounter = 0;
                    using (var enumerator = exportFreecodes.GetEnumerator())
                    {
                        while (frecodeCounter < exportProvider.Template.FreecodeLimit && enumerator.MoveNext())
                        {
                            var exportFreeCodeData = exportProvider.ExportFreeCode(enumerator.Current, isPreview);
                            if (exportFreeCodeData != null)
                            {
                                yield return exportFreeCodeData;
                                ++frecodeCounter;
                            }
                        }
                    }
                }
            }
        }
    }
}
