/*
 * Turns parsed position records (GPS, local ellipsoid and grid) into technical points that share
 * abstract points by name, then writes them to a catalog operation unit. CreateTechnicalPoints
 * walks dataRecords in order. It sends each record to a builder chosen by its runtime type, then
 * indexes the result both by record id and by point id. PutTechnicalPoints later writes every
 * point from the record-id index. Positions read linearUnit when they are built, so its value at
 * that moment sets the units of heights and grid distances.
 */
namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
    using System.Collections.Generic;

    using Base;

    using Dom;
    using Dom.CoordinateSystems;
    using Dom.Coding;
    using Dom.Persistence;

    using Extensions;

    using Model;

    using Models.TrimbleDC.Enums;
    using Models.TrimbleDC.Records;

    using Persistence.Contracts;

    using Math.Units;

    using NLog;

    internal sealed partial class TrimbleDcFileImport : TrimbleDcFile
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Abstract points keyed by point id, filled lazily by GetOrCreateAbstractPoint so every
        /// record with the same name refers to one shared instance.
        /// </summary>
        private readonly Dictionary<string, AbstractPoint> abstractPoints;
        private readonly List<IDcRecord> dataRecords;
        private readonly string fileName;
        /// <summary>
        /// Holds one entry per point id and is fed through AddOrUpdate. The record-id index below
        /// keeps every point, even when several share a name.
        /// </summary>
        private readonly Dictionary<string, TechnicalPoint> technicalPointsByName;
        /// <summary>
        /// Filled with Dictionary.Add, so a second position record with an already used RecordId
        /// throws. This index is the one PutTechnicalPoints writes out.
        /// </summary>
        private readonly Dictionary<long, TechnicalPoint> technicalPointsByRecordId;
        private readonly IList<ITransformationSet> existingTransformationSets;
        private AngularUnit angularUnit;
        private CodeLookupTable codeLookupTable;
        private CodeTableBuilder codeTableBuilder;
        private LinearUnit linearUnit;
        private PressureUnit pressureUnit;
        private TemperatureUnit temperatureUnit;
        private TransformationSet transformationSet;

        /// <summary>
        /// True only for the eight Deleted* classifications; every live classification and
        /// Undefined give false.
        /// </summary>
        private static bool IsDeleted(Classification classification)
        {
            return classification == Classification.DeletedNormal ||
                   classification == Classification.DeletedControl ||
                   classification == Classification.DeletedAveraged ||
                   classification == Classification.DeletedConstruction ||
                   classification == Classification.DeletedStakeout ||
                   classification == Classification.DeletedCheck ||
                   classification == Classification.DeletedBackSight ||
                   classification == Classification.DeletedAdjusted;
        }

        /// <summary>
        /// Most deleted variants take the role of their live counterpart, for example
        /// DeletedAdjusted gives Interpolated like Adjusted. DeletedControl gives Measured, not
        /// Control. Undefined and any value not listed fall back to Unknown.
        /// </summary>
        private static PointRole ToPointRole(Classification classification)
        {
            switch (classification)
            {
                case Classification.Undefined:
                    return PointRole.Unknown;
                case Classification.Normal:
                case Classification.Stakeout:
                case Classification.Check:
                case Classification.BackSight:
                case Classification.DeletedNormal:
                case Classification.DeletedControl:
                case Classification.DeletedStakeout:
                case Classification.DeletedCheck:
                case Classification.DeletedBackSight:
                    return PointRole.Measured;
                case Classification.Control:
                    return PointRole.Control;
                case Classification.Construction:
                case Classification.Averaged:
                case Classification.DeletedConstruction:
                case Classification.DeletedAveraged:
                    return PointRole.Construction;
                case Classification.Adjusted:
                case Classification.DeletedAdjusted:
                    return PointRole.Interpolated;
                default:
                    return PointRole.Unknown;
            }
        }

        /// <summary>
        /// A latitude or longitude of exactly 0.0 is treated as absent and yields null, so a point
        /// on the equator or prime meridian is dropped. Angles are always read as decimal degrees,
        /// whatever angularUnit holds, while the ellipsoidal height is converted with linearUnit
        /// and is not checked.
        /// </summary>
        private Position CreatePosition(GpsPositionRecord gpsPositionRecord)
        {
            if (gpsPositionRecord == null || gpsPositionRecord.Latitude == 0.0 || gpsPositionRecord.Longitude == 0.0)
            {
                return null;
            }

            return new Position(
                CoordinateReferenceSystem.WGS84,
                gpsPositionRecord.Latitude.ToLatitude(AngularUnit.DecimalDegrees),
                gpsPositionRecord.Longitude.ToLongitude(AngularUnit.DecimalDegrees),
                gpsPositionRecord.EllipsoidalHeight.ToDistance(linearUnit));
        }

        /// <summary>
        /// Same rules as the GPS overload, except that a NaN ellipsoidal height also yields null;
        /// the result is placed in the local ellipsoid system.
        /// </summary>
        private Position CreatePosition(LocalPositionRecord localPositionRecord)
        {
            if (localPositionRecord == null || localPositionRecord.Latitude == 0.0 || localPositionRecord.Longitude == 0.0 || double.IsNaN(localPositionRecord.EllipsoidalHeight))
            {
                return null;
            }

            return new Position(
                CoordinateReferenceSystem.LocalEllipsoid,
                localPositionRecord.Latitude.ToLatitude(AngularUnit.DecimalDegrees),
                localPositionRecord.Longitude.ToLongitude(AngularUnit.DecimalDegrees),
                localPositionRecord.EllipsoidalHeight.ToDistance(linearUnit));
        }

        /// <summary>
        /// A northing or easting of exactly 0.0 yields null; elevation is not checked. All three
        /// values are converted with linearUnit, with northing passed before easting.
        /// </summary>
        private Position CreatePosition(GridPositionRecord gridPositionRecord)
        {
            if (gridPositionRecord == null || gridPositionRecord.Northing == 0.0 || gridPositionRecord.Easting == 0.0)
            {
                return null;
            }

            return new Position(
                CoordinateReferenceSystem.LocalGrid,
                gridPositionRecord.Northing.ToDistance(linearUnit),
                gridPositionRecord.Easting.ToDistance(linearUnit),
                gridPositionRecord.Elevation.ToDistance(linearUnit));
        }

        /// <summary>
        /// Each type test that matches replaces the earlier result, and a record of none of the
        /// three types yields null. The classification is then read again from the matching record
        /// to set flags on the point.
        /// </summary>
        private TechnicalPoint CreateTechnicalPoint(IDcRecord dcRecord)
        {
            TechnicalPoint technicalPoint = null;

            var gpsPositionRecord = dcRecord as GpsPositionRecord;

            if (gpsPositionRecord != null)
            {
                technicalPoint = CreateTechnicalPoint(gpsPositionRecord);
            }

            var localPositionRecord = dcRecord as LocalPositionRecord;

            if (localPositionRecord != null)
            {
                technicalPoint = CreateTechnicalPoint(localPositionRecord);
            }

            var gridPositionRecord = dcRecord as GridPositionRecord;

            if (gridPositionRecord != null)
            {
                technicalPoint = CreateTechnicalPoint(gridPositionRecord);
            }

            if (technicalPoint == null)
            {
                return null;
            }

            var classification = Classification.Undefined;

            if (gpsPositionRecord != null)
            {
                classification = gpsPositionRecord.Classification;
            }

            if (localPositionRecord != null)
            {
                classification = localPositionRecord.Classification;
            }

            if (gridPositionRecord != null)
            {
                classification = gridPositionRecord.Classification;
            }

            // Stakeout points are marked as deleted raw data as well as stakeout, while deleted
            // classes get only RawDataDeleted. For example, DeletedCheck gives role Measured with
            // RawDataDeleted, and Stakeout gives Measured with both flags.
            if (classification == Classification.Stakeout || IsDeleted(classification))
            {
                technicalPoint.PointFlags |= TechnicalPointFlags.RawDataDeleted;
            }

            if (classification == Classification.Stakeout)
            {
                technicalPoint.PointFlags |= TechnicalPointFlags.IsStakeoutPosition;
            }

            return technicalPoint;
        }

        /// <summary>
        /// Requiring a non-empty name means GetOrCreateAbstractPoint always returns an abstract
        /// point here. The zero latitude and longitude test repeats the one in CreatePosition.
        /// </summary>
        private TechnicalPoint CreateTechnicalPoint(GpsPositionRecord gpsPositionRecord)
        {
            if (gpsPositionRecord == null ||
                string.IsNullOrEmpty(gpsPositionRecord.PointName) ||
                gpsPositionRecord.Latitude == 0.0 ||
                gpsPositionRecord.Longitude == 0.0)
            {
                return null;
            }

            var position = CreatePosition(gpsPositionRecord);

            if (position == null)
            {
                return null;
            }

            var technicalPoint = new TechnicalPoint
            {
                AbstractPoint = GetOrCreateAbstractPoint(gpsPositionRecord.PointName),
                PointRole = ToPointRole(gpsPositionRecord.Classification),
                Position = position,
                DataSource = DataSource
            };

            return technicalPoint;
        }

        /// <summary>
        /// A missing name or an unusable position, including a NaN height, yields null, and the
        /// record is then skipped by CreateTechnicalPoints.
        /// </summary>
        private TechnicalPoint CreateTechnicalPoint(LocalPositionRecord localPositionRecord)
        {
            if (localPositionRecord == null || string.IsNullOrEmpty(localPositionRecord.PointName))
            {
                return null;
            }

            var position = CreatePosition(localPositionRecord);

            if (position == null)
            {
                return null;
            }

            var technicalPoint = new TechnicalPoint
            {
                AbstractPoint = GetOrCreateAbstractPoint(localPositionRecord.PointName),
                PointRole = ToPointRole(localPositionRecord.Classification),
                Position = position,
                DataSource = DataSource
            };

            return technicalPoint;
        }

        /// <summary>
        /// Returns null for a missing name or for a zero northing or easting; otherwise the point
        /// is linked to the shared abstract point for its name.
        /// </summary>
        private TechnicalPoint CreateTechnicalPoint(GridPositionRecord gridPositionRecord)
        {
            if (gridPositionRecord == null || string.IsNullOrEmpty(gridPositionRecord.PointName))
            {
                return null;
            }

            var position = CreatePosition(gridPositionRecord);

            if (position == null)
            {
                return null;
            }

            var technicalPoint = new TechnicalPoint
            {
                AbstractPoint = GetOrCreateAbstractPoint(gridPositionRecord.PointName),
                PointRole = ToPointRole(gridPositionRecord.Classification),
                Position = position,
                DataSource = DataSource
            };

            return technicalPoint;
        }

        /// <summary>
        /// Records without a usable position are skipped silently. When names repeat, the name
        /// index keeps whichever point AddOrUpdate leaves for that id, while the record-id index
        /// keeps all of them.
        /// </summary>
        private void CreateTechnicalPoints()
        {
            foreach (var dcRecord in dataRecords)
            {
                var technicalPoint = CreateTechnicalPoint(dcRecord);

                if (technicalPoint != null)
                {
                    technicalPointsByRecordId.Add(dcRecord.RecordId, technicalPoint);
                    technicalPointsByName.AddOrUpdate(technicalPoint.PointId(), technicalPoint);
                }
            }
        }

        /// <summary>
        /// A null or empty id returns null and stores nothing. Otherwise an existing instance is
        /// reused, so two records named the same end up on one abstract point, and a new one is
        /// stored under its own PointId.
        /// </summary>
        private AbstractPoint GetOrCreateAbstractPoint(string pointId)
        {
            AbstractPoint abstractPoint = null;

            if (!string.IsNullOrEmpty(pointId))
            {
                if (!abstractPoints.TryGetValue(pointId, out abstractPoint))
                {
                    abstractPoint = new AbstractPoint(pointId);

                    abstractPoints.Add(abstractPoint.PointId, abstractPoint);
                }
            }

            return abstractPoint;
        }

        /// <summary>
        /// Iterates the record-id index rather than the name index, so every built point is put,
        /// including several that share one point name.
        /// </summary>
        private void PutTechnicalPoints(ICatalogOperationUnit catalogOperationUnit)
        {
            foreach (var technicalPoint in technicalPointsByRecordId.Values)
            {
                catalogOperationUnit.Put(technicalPoint, true);
            }
        }
    }
}
