/*
 * Gathers features from a catalog operation unit for an Esri export and prepares their geometry.
 * Areas together with closed lines, open lines, and technical points are each grouped into
 * dictionaries keyed by the code id of the first code instance found for them. Areas and lines
 * also carry the code kind in their key, while points are keyed by code id alone. Shapes are
 * transformed through the transformation set provider unless the feature is on a local grid, and
 * points are converted to WGS84 ellipsoidal positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using NLog;

namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    public abstract partial class EsriDataExport
    {
        /// <summary>
        /// Matches each run of one or more characters outside ASCII letters and digits, so
        /// replacing matches with an empty string strips spaces, underscores and punctuation from a
        /// field name.
        /// </summary>
        internal static readonly Regex FieldNameRegex = new("[^0-9a-zA-Z]+", RegexOptions.Compiled);
        internal static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Field names compare equal when they match after all non-alphanumeric runs are stripped
        /// and case is ignored, so "Road_Name" and "road name" count as duplicates. The hash uses
        /// the same stripped text and also ignores case, so names differing only in case land in
        /// the same bucket.
        /// </summary>
        internal static readonly GenericComparer<string> FieldNameComparer = new((a, b) => string.Equals(FieldNameRegex.Replace(a, string.Empty), FieldNameRegex.Replace(b, string.Empty), StringComparison.OrdinalIgnoreCase), _ => StringComparer.OrdinalIgnoreCase.GetHashCode(FieldNameRegex.Replace(_, string.Empty)));

        internal CodeLookupTable CodeLookupTable { get; }

        /// <summary>
        /// Its EntityFilter and ObjectReferenceFilter decide the selection mode in the
        /// GetExportable methods: with both null, only library lines and areas are taken, and extra
        /// technical points are not added.
        /// </summary>
        internal DataContext DataContext { get; }

        /// <summary>
        /// Passed into ShapeTransform by GetShape; when it is null, GetWgs84GeodeticPosition
        /// returns null for any point that is not already WGS84 ellipsoidal.
        /// </summary>
        internal ITransformationSetProvider TransformationSetProvider { get; }

        /// <summary>
        /// The feature must implement IFeature, since it is cast without a check. The feature's own
        /// first code instance wins and reports the feature's CodeKind(). Otherwise the first code
        /// instance of the abstract point behind the first technical point among the shape's
        /// construction vertices is used, with kind Point. If neither exists, the result is null
        /// with kind Standard.
        /// </summary>
        internal static ICodeInstance GetCodeInstance(object feature, out CodeKind codeKind)
        {
            codeKind = CodeKind.Standard;
            if (feature == null)
            {
                return null;
            }

            ICodeInstance codeInstance = null;
            if (((IFeature)feature).CodeInstances != null && ((IFeature)feature).CodeInstances.Any())
            {
                codeInstance = ((IFeature)feature).CodeInstances.FirstOrDefault();
            }

            if (codeInstance != null)
            {
                codeKind = ((IFeature)feature).CodeKind();
                return codeInstance;
            }

            IShape shape = ((IFeature)feature).Shape;
            // Every step is null-conditional, so a missing shape, technical point or abstract
            // point ends in a null code instance instead of an exception.
            var technicalPoint = shape?.GetConstructionVertices().OfType<ITechnicalPoint>().FirstOrDefault();
            IAbstractPoint abstractPoint = technicalPoint?.AbstractPoint;
            List<ICodeInstance> codeInstances = abstractPoint?.CodeInstances;
            codeInstance = codeInstances?.FirstOrDefault();
            if (codeInstance != null)
            {
                codeKind = CodeKind.Point;
            }

            return codeInstance;
        }

        /// <summary>
        /// A Polyline is flattened into its member curves. Any other non-null object is cast to
        /// ICurve and returned as a single element. Null gives an empty sequence.
        /// </summary>
        internal static IEnumerable<ICurve> GetCurves(object curve)
        {
            if (curve == null)
            {
                return Enumerable.Empty<ICurve>();
            }

            var curves = new List<ICurve>();
            if (curve is Polyline polyline)
            {
                curves.AddRange(polyline.Curves);
            }
            else
            {
                curves.Add((ICurve)curve);
            }

            return curves;
        }

        /// <summary>
        /// Areas are taken whether or not their shape is closed. Lines are taken only when their
        /// shape is a closed ICurve. Example: two areas coded "A" and a closed line with no code
        /// give ("A", Standard) with two features and ("", Standard) with one.
        /// </summary>
        internal Dictionary<(string codeId, CodeKind codeKind), IList<IFeature>> GetExportableAreas(ICatalogOperationUnit catalogOperationUnit)
        {
            var dictionary = new Dictionary<(string, CodeKind), IList<IFeature>>();
            ICollection<Line> collection = catalogOperationUnit.Get<Line>();
            ICollection<Area> collection2 = catalogOperationUnit.Get<Area>();
            List<IFeature> list = new();
            // Without an entity or object reference filter, only library objects go on to
            // GetFiltered. With either filter set, the whole collection is handed to GetFiltered.
            list.AddRange(DataContext.GetFiltered(DataContext.EntityFilter == null && DataContext.ObjectReferenceFilter == null ? collection2.Where(_ => _.IsLibraryObject()) : collection2));
            list.AddRange(from _ in DataContext.GetFiltered(DataContext.EntityFilter == null && DataContext.ObjectReferenceFilter == null ? collection.Where(_ => _.IsLibraryObject()) : collection)
                          where _.Shape is ICurve curve && curve.IsClosed
                          select _);
            if (list.Count > 0)
            {
                foreach (IFeature item in list)
                {
                    string codeId = string.Empty;
                    ICodeInstance codeInstance = GetCodeInstance(item, out CodeKind codeKind);
                    if (codeInstance != null)
                    {
                        codeId = codeInstance.CodeId;
                    }

                    // GetOrAdd creates the list the first time a key is seen, so features sharing
                    // a code id and kind keep their input order in one list.
                    dictionary.GetOrAdd((codeId, codeKind), _ => new List<IFeature>()).Add(item);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// The counterpart of the closed-line selection in GetExportableAreas: only lines whose
        /// shape is an open ICurve are kept. Lines whose shape is not an ICurve appear in neither
        /// result.
        /// </summary>
        internal Dictionary<(string codeId, CodeKind codeKind), IList<ILine>> GetExportableLines(ICatalogOperationUnit catalogOperationUnit)
        {
            var dictionary = new Dictionary<(string, CodeKind), IList<ILine>>();
            ICollection<Line> collection = catalogOperationUnit.Get<Line>();
            var list = (from _ in DataContext.GetFiltered(DataContext.EntityFilter == null && DataContext.ObjectReferenceFilter == null ? collection.Where(_ => _.IsLibraryObject()) : collection)
                        where _.Shape is ICurve curve && !curve.IsClosed
                        select _).ToList();
            if (list.Count > 0)
            {
                foreach (Line item in list)
                {
                    string codeId = string.Empty;
                    ICodeInstance codeInstance = GetCodeInstance(item, out CodeKind codeKind);
                    if (codeInstance != null)
                    {
                        codeId = codeInstance.CodeId;
                    }

                    dictionary.GetOrAdd((codeId, codeKind), _ => new List<ILine>()).Add(item);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Hidden measurement targets are dropped first. The rest are filtered and then reduced
        /// through TechnicalPointByRoleComparer.GetHighestPointRoles.
        /// </summary>
        internal Dictionary<string, IList<ITechnicalPoint>> GetExportableTechnicalPoints(ICatalogOperationUnit catalogOperationUnit)
        {
            var dictionary = new Dictionary<string, IList<ITechnicalPoint>>();
            List<TechnicalPoint> collection = (from _ in catalogOperationUnit.Get<TechnicalPoint>()
                                               where !_.IsHiddenMeasurementTarget()
                                               select _).ToList();
            var list = TechnicalPointByRoleComparer.Instance.GetHighestPointRoles(DataContext.GetFiltered(collection)).ToList();
            // With a filter active, filtered points whose abstract point is not an IEntity are
            // appended to the reduced list.
            if (DataContext.EntityFilter != null || DataContext.ObjectReferenceFilter != null)
            {
                list.AddRange(DataContext.GetFiltered(collection.Where(_ => !(_.AbstractPoint is IEntity))));
            }

            if (list.Count > 0)
            {
                foreach (ITechnicalPoint item in list)
                {
                    string codeId = string.Empty;
                    IAbstractPoint abstractPoint = item.AbstractPoint;
                    List<ICodeInstance> list2 = abstractPoint?.CodeInstances;
                    if (list2 != null && list2.Any())
                    {
                        // The empty-string key is kept when the first code instance or its CodeId
                        // is null.
                        codeId = abstractPoint.CodeInstances.FirstOrDefault()?.CodeId ?? codeId;
                    }

                    dictionary.GetOrAdd(codeId, _ => new List<ITechnicalPoint>()).Add(item);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Local-grid features return their shape untouched. For all other features, the transform
        /// runs on the shape of feature.Clone(), and null is returned when Transform reports
        /// failure.
        /// </summary>
        internal IShape GetShape(IFeature feature)
        {
            if (feature.IsLocalGrid())
            {
                return feature.Shape;
            }

            feature = feature.Clone();
            var shapeTransform = new ShapeTransform(feature, TransformationSetProvider);
            if (!feature.Shape.Transform(shapeTransform))
            {
                return null;
            }

            return feature.Shape;
        }

        /// <summary>
        /// A technical point uses its own Position and is converted through the point itself. An
        /// IPosition is converted with dataSource. Any other IPoint3 is first given the crs
        /// argument. In each case an input that is already WGS84 ellipsoidal is returned as is.
        /// Null input gives null.
        /// </summary>
        internal IPoint3 GetWgs84GeodeticPosition(IPoint3 point, IDataSource dataSource, ICoordinateReferenceSystem crs)
        {
            if (point == null)
            {
                return null;
            }

            if (point is ITechnicalPoint technicalPoint)
            {
                IPosition position = technicalPoint.Position;
                if (position.IsWGS84Ellipsoidal())
                {
                    return position;
                }

                return TransformationSetProvider?.Convert(technicalPoint).WGS84EllipsoidalPosition;
            }

            if (point is IPosition position2)
            {
                if (position2.IsWGS84Ellipsoidal())
                {
                    return position2;
                }

                return TransformationSetProvider?.Convert(dataSource, position2).WGS84EllipsoidalPosition;
            }

            // Wrapping the bare point in a Position that carries the given crs lets it go through
            // the same WGS84 check and dataSource-based conversion as an IPosition.
            var position3 = new Position(point);
            position3.CRS = crs;
            var position4 = position3;
            if (position4.IsWGS84Ellipsoidal())
            {
                return position4;
            }

            return TransformationSetProvider?.Convert(dataSource, (IPosition)position4).WGS84EllipsoidalPosition;
        }
    }
}
