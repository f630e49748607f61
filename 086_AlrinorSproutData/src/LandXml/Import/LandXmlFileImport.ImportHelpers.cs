using Alrinor.Sprout.Data.LandXml.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        #region Static Methods

        protected static bool IsExportByAlrinor(string applicationName, string creatorName, string companyName)
        {
            // Each name is upper-cased invariantly before matching, so the resource names are
            // expected in upper case; null or empty names never match.
            if (!string.IsNullOrEmpty(applicationName)
                && applicationName.ToUpperInvariant().StartsWith(Resources.AlrinorApplicationName))
                return true;

            if (!string.IsNullOrEmpty(creatorName)
                && creatorName.ToUpperInvariant().Contains(Resources.AlrinorApplicationName))
                return true;

            return !string.IsNullOrEmpty(companyName)
                   && companyName.ToUpperInvariant().StartsWith(Resources.AlrinorApplicationName);
        }

        /// <summary>
        /// True for the later application names, for a creator name containing the second name, or
        /// for the versioned application name with a version parsing to at least 5.0 in invariant
        /// culture.
        /// </summary>
        protected static bool IsLatestExportByAlrinor(string applicationName, string applicationVersion,
            string creatorName)
        {
            if (!string.IsNullOrEmpty(applicationName)
                && (applicationName.ToUpperInvariant().StartsWith(Resources.AlrinorApplicationName2)
                    || applicationName.ToUpperInvariant().StartsWith(Resources.AlrinorApplicationName3)
                    || applicationName.ToUpperInvariant().StartsWith(Resources.AlrinorApplicationName4))
                || !string.IsNullOrEmpty(creatorName)
                && creatorName.ToUpperInvariant().Contains(Resources.AlrinorApplicationName2))
                return true;

            var isVersionedApplication = !string.IsNullOrEmpty(applicationName)
                                         && applicationName.ToUpperInvariant().Contains(Resources.AlrinorApplicationName5);

            // An unparsable or empty version counts as not recent, even for the versioned
            // application.
            return !string.IsNullOrEmpty(applicationVersion) && double.TryParse(
                applicationVersion, NumberStyles.Any,
                CultureInfo.InvariantCulture, out var result) && isVersionedApplication && result >= 5.0;
        }

        /// <summary>
        /// Ordinates the file does not specify are set to NaN, so defaulted values are not stored
        /// as real coordinates; X and Y are cleared together.
        /// </summary>
        protected static void ProcessUndefinedOrdinates(IPosition position, bool hasXYSpecified, bool hasZSpecified)
        {
            if (!hasXYSpecified)
            {
                if (!double.IsNaN(position.X))
                    position.X = double.NaN;
                if (!double.IsNaN(position.Y))
                    position.Y = double.NaN;
            }
            if (!hasZSpecified && !double.IsNaN(position.Z))
                position.Z = double.NaN;
        }

        #endregion

        #region Protected Methods

        protected bool Filter(IMetadataProvider metadataProvider)
        {
            return Options.Filter(metadataProvider);
        }

        /// <summary>
        /// The data source is set before filtering, so it is assigned even to entities that are
        /// then rejected.
        /// </summary>
        protected void Put<T>(ICatalogOperationUnit unit, IDataSource dataSource, T entity) where T : Groupable
        {
            entity.DataSource = dataSource;
            Put(unit, entity);
        }

        /// <summary>
        /// Returns false and stores nothing when the options filter rejects the entity; the entity
        /// must be an IMetadataProvider or the cast throws.
        /// </summary>
        protected bool Put<T>(ICatalogOperationUnit unit, T entity) where T : Entity
        {
            if (Filter((IMetadataProvider)entity))
                return false;
            unit.Put(entity, true);
            return true;
        }

        /// <summary>
        /// Opens a read-write unit and caches existing points, reflectors, templates,
        /// transformation sets and the code table so imported entities can be matched against them.
        /// </summary>
        protected ICatalogOperationUnit BeginImport(DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
            var catalogOperationUnit = context.Catalog.BeginReadWrite();
            var entities = catalogOperationUnit.Get<Entity>(typeof(TPSReflector), typeof(CodeLookupTable), typeof(AbstractPoint),
                typeof(TechnicalPoint), typeof(CrossSectionTemplate), typeof(TransformationSet));
#if OTHER_DOMAIN_VERSION
            entities.OfType<AbstractPoint>().ForEach(abstractPoint => abstractPoints.Add(abstractPoint));
#endif
            // Only technical points with no point id are cached here.
#if OTHER_DOMAIN_VERSION
            entities.OfType<TechnicalPoint>()
                .Where(technicalPoint => technicalPoint.Identity.PointId == null)
                .ForEach(technicalPoint => technicalPoints.Add(technicalPoint));
#endif
#if OTHER_DOMAIN_VERSION
            entities.OfType<TransformationSet>().ForEach(transformationSet => transformationSets.Add(transformationSet));
#endif
#if OTHER_DOMAIN_VERSION
            entities.OfType<CrossSectionTemplate>()
                .ForEach(crossSectionTemplate => crossSectionTemplates.Add(crossSectionTemplate));
#endif
            tpsReflectors.AddRange(entities.OfType<TPSReflector>());
            // At most one code lookup table may exist; more than one makes SingleOrDefault throw,
            // and none gives a new empty table.
            codeLookupTable = entities.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
            CodeTableBuilder = new CodeTableBuilder();
            tpsSettings = context.TPSSettings;
            ProjectSettings = context.ProjectSettings;
            return catalogOperationUnit;
        }

#if OTHER_DOMAIN_VERSION
        protected Arc CreateArc(
            IPoint3 startPoint,
            IPoint3 startPointLocalGrid,
            IPoint3 centerPoint,
            IPoint3 endPoint,
            IPoint3 endPointLocalGrid,
            bool clockwise)
        {
            // With no centre there is no arc, and null is returned.
            if (centerPoint == null)
                return null;

            var startTechnicalPoint = startPoint as ITechnicalPoint;
            var endTechnicalPoint = endPoint as ITechnicalPoint;
            // A technical point contributes its position; any other point is used as a position
            // directly, and may be null when it is neither.
            IPosition startPosition = startTechnicalPoint != null ? startTechnicalPoint.Position : startPoint as IPosition;
            IPosition endPosition = endTechnicalPoint != null ? endTechnicalPoint.Position : endPoint as IPosition;

            if (centerPoint.GetDimension() == DimensionKind.Point2
                && startPoint.GetDimension() != DimensionKind.Point2
                && endPoint.GetDimension() != DimensionKind.Point2)
            {
                // The height kind starts from the importer's CRS, is overridden by the start CRS,
                // and drops to None when the end CRS disagrees, so a mixed-height centre never
                // claims a single height kind.
                var heightKind = CRS.HeightKind;
                if (startPosition?.CRS != null)
                    heightKind = startPosition.CRS.HeightKind;
                if (endPosition?.CRS != null)
                    heightKind = endPosition.CRS.HeightKind == heightKind ? heightKind : HeightKind.None;

                // A flat centre between two 3D ends takes the mean of their heights, e.g. start Z
                // 10 and end Z 14 give a centre Z of 12, so the arc can be built in three
                // dimensions.
                var centerPosition = new Position(centerPoint.GetX(), centerPoint.GetY(), (startPoint.GetZ() + endPoint.GetZ()) / 2.0,
                    DimensionKind.Point3)
                {
                    CRS = new CoordinateReferenceSystem(CRS)
                    {
                        HeightKind = heightKind
                    }
                };
                // On a local grid with height, the centre's mean height is replaced by the
                // orthometric mean of the local-grid ends when one can be obtained, and the height
                // kind is set to match.
                if (centerPosition.IsLocalGrid() && centerPosition.HasHeight()
                    && TryGetMeanOrthometricHeight(startPointLocalGrid, endPointLocalGrid, out var orthometricHeight))
                {
                    ((Point3)centerPosition).Z = orthometricHeight;
                    centerPosition.CRS.HeightKind = HeightKind.Orthometric;
                }
                centerPoint = centerPosition;
            }

            // When both ends are already on a local grid the arc is built directly from the given
            // points.
            if (startPosition.IsLocalGrid() && endPosition.IsLocalGrid())
                return new Arc(startPoint, centerPoint, endPoint, clockwise, DimensionKind.Point3);

            // Otherwise local-grid copies of both ends are required to find the plane and radius;
            // without either of them no arc is returned.
            if (startPointLocalGrid == null || endPointLocalGrid == null)
                return null;

            // The plane normal and radius come from an arc through the local-grid ends, while the
            // returned arc keeps the original start, centre and end points.
            IPoint3 arcStartPoint = startPosition.IsLocalGrid() ? startPosition : startPointLocalGrid;
            IPoint3 arcEndPoint = endPosition.IsLocalGrid() ? endPosition : endPointLocalGrid;
            var localGridArc = new Arc(arcStartPoint, centerPoint, arcEndPoint, clockwise, DimensionKind.Point3);
            return new Arc(((PlaneShape)localGridArc).Normal, startPoint, centerPoint, endPoint, localGridArc.Radius,
                localGridArc.Clockwise, DimensionKind.Point3);
        }
#endif

        protected TechnicalPoint CreateTechnicalPoint(string pointId, Position position, PointRole pointRole,
            DateTime dateTime)
        {
            return GetOrCreateAbstractPoint(pointId).AddRecord(position, pointRole, dateTime, DataSource,
                AveragingUsage.None);
        }

        #endregion
    }
}
