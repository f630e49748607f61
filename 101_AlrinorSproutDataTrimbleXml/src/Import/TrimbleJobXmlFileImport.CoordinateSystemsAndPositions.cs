/*
 * Turns a parsed coordinate system from a job XML file into a transformation set, matches its
 * parts against the catalog and stores it, and converts point coordinates and descriptions into
 * domain values. CreateTransformationSet fills the shared transformationSet field, or leaves it
 * unchanged when a required part cannot be built. PutCoordinateSystems later reads that field and
 * lets ProcessCoordinateSystemComponents swap each component for its catalog counterpart. That
 * step may set the field to null, which ends the put; otherwise a matching existing set is reused
 * or the new set is put. The static CreatePosition overloads and ToPointInfo are independent
 * helpers that return null or UndefinedPosition when nothing usable is present.
 */
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace.Properties;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Projection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    /// <summary>
    /// Represents a Trimble job.xml file import.
    /// </summary>
    /// <remarks>
    /// Resources:
    /// https://trimblehelp.com/ics/Trimble_Geomatics_Office/Help_DE/Trimble_Geomatics_Office/Project_and_Coordinate_System_Setup/MicroStation_SUSE_80.htm
    /// https://trimblehelp.com/ics/Trimble_Geomatics_Office/Help_DE/Trimble_Geomatics_Office/Project_and_Coordinate_System_Setup/CreateProjTimnsksdGuide.htm
    /// https://trimblehelp.com/ics/Trimble_Geomatics_Office/Help_EN/Trimble_Geomatics_Office/Project_and_Coordinate_System_Setup/Project_and_Coordinate_Setup_Overview.htm
    /// </remarks>
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        #region Methods

        #region Support Continuous Topography Coordinate Systems

        #region Create Elements

        /// <summary>
        /// Builds the transformation set from the coordinate system element and assigns it to the
        /// transformationSet field. Every early return leaves the field untouched, so no set is
        /// produced for that coordinate system. The chosen kind depends on which adjustments exist:
        /// datum plus horizontal and vertical adjustment gives a Twostep set; horizontal and
        /// vertical adjustment on a transverse Mercator projection without a datum gives a Onestep
        /// set; anything else stays a plain datum and projection set.
        /// </summary>
        private void CreateTransformationSet(CoordinateSystem coordinateSystem)
        {
            if (coordinateSystem == null)
            {
                return;
            }

            // Default kind; it only changes when one of the two combined projected transformations
            // below is built.
            var transformationSetKind = TransformationSetKind.DatumAndProjection;

            // Ellipsoid and projection parameters are mandatory; a null result from either factory
            // aborts the whole set.
            var ellipsoid = CreateEllipsoid(coordinateSystem.Ellipsoid);
            if (ellipsoid == null)
            {
                return;
            }

            var projectionParam = CreateProjectionParam(coordinateSystem.Projection);
            if (projectionParam == null)
            {
                return;
            }

            var projection = new Projection { Name = Resources.New_Projection_Name, ProjectionParam = projectionParam };

            // A customized projection is replaced by the first predefined projection with the same
            // ProjectionKind, so its name and parameters come from the catalog. If none matches,
            // the freshly named projection is kept.
            var customizedProjectionParam = projectionParam as Customized;
            if (customizedProjectionParam != null)
            {
                var predefinedProjection = ProjectionManager.Instance.PredefinedEntities
                                                            .Values
                                                            .FirstOrDefault(p =>
                                                                            { var customized = p.ProjectionParam as Customized;
                                                                              return customized != null && customized.ProjectionKind == customizedProjectionParam.ProjectionKind;
                                                                            });
                if (predefinedProjection != null)
                {
                    projection = predefinedProjection;
                }
            }

            Transformation datumTransformation = null;
            // A datum transformation is only considered when the datum type is present and is not
            // NoDatum.
            if (coordinateSystem.Datum != null && coordinateSystem.Datum.TypeSpecified
            && coordinateSystem.Datum.Type != datumType.NoDatum)
            {
                var gblTransformationParam = CreateTransformationParam(coordinateSystem.Datum);
                // A null parameter aborts only for an unsupported datum type; a supported type
                // with no parameters continues without a datum transformation.
                if (gblTransformationParam == null && !IsDatumTypeSupported(coordinateSystem.Datum.Type))
                {
                    return;
                }
                if (gblTransformationParam != null)
                {
                    datumTransformation = new Transformation
                    {
                        Name = !String.IsNullOrEmpty(coordinateSystem.DatumName)
                                   ? coordinateSystem.DatumName
                                   : Resources.New_Transformation_Name,
                        TransformationParam = gblTransformationParam
                    };
                }
            }

            Transformation projectedTransformation = null;
            // The horizontal adjustment is always attempted; a null result just means there is no
            // position transformation.
            var positionTransformationParam = CreateTransformationParam(coordinateSystem.HorizontalAdjustment);
            Approx1D heightTransfomationParam = null;
            // A vertical adjustment that is present but cannot be converted aborts the set, unlike
            // a missing horizontal one.
            if (coordinateSystem.VerticalAdjustment != null && coordinateSystem.VerticalAdjustment.TypeSpecified
             && coordinateSystem.VerticalAdjustment.Type != vertAdjType.NoAdjustment)
            {
                heightTransfomationParam = CreateTransformationParam(coordinateSystem.VerticalAdjustment);
                if (heightTransfomationParam == null)
                {
                    return;
                }
            }

            // Both adjustments are required for a projected transformation; with only one of them
            // neither Onestep nor Twostep is built and the adjustment is not carried into the set.
            if (positionTransformationParam != null && heightTransfomationParam != null)
            {
                // The height parameter is rewritten against the position parameter before it goes
                // into either combined step.
                heightTransfomationParam = FromSequentialToParallel(positionTransformationParam, heightTransfomationParam);
                if (datumTransformation == null)
                {
                    // Only a transverse Mercator projection qualifies for a Onestep; with another
                    // projection kind no projected transformation is created and the kind stays
                    // DatumAndProjection.
                    if (projection.ProjectionParam is TransverseMercator transverseMercator)
                    {
                        var transformationParam = new Onestep
                        {
                            HeightKind = HeightKind.GeocentricHeight,
                            HeightTransformation = heightTransfomationParam,
                            PositionTransformation = positionTransformationParam,
                            Projection = transverseMercator
                        };
                        projectedTransformation = new Transformation
                        {
                            Name = Resources.New_Transformation_Name,
                            TransformationParam = transformationParam
                        };

                        // The Onestep carries the projection itself, so the set keeps neither
                        // projection nor ellipsoid.
                        transformationSetKind = TransformationSetKind.Local;
                        projection = null;
                        ellipsoid = null;
                    }
                }
                // The Twostep takes over the datum transformation and projection, so both are
                // cleared on the set; the ellipsoid stays on the set and inside the Twostep, and
                // ProcessCoordinateSystemComponents keeps those two references in sync.
                if (datumTransformation != null)
                {
                    var transformationParam = new Twostep
                    {
                        HeightKind = HeightKind.GeocentricHeight,
                        HeightTransformation = heightTransfomationParam,
                        PositionTransformation = positionTransformationParam,
                        Projection = projection.ProjectionParam,
                        OriginalProjectionName = projection.Name,
                        DatumTransformation = datumTransformation.TransformationParam as IHelmert3D,
                        OriginalDatumTransformationName = datumTransformation.Name,
                        Ellipsoid = ellipsoid
                    };
                    projectedTransformation = new Transformation
                    {
                        Name = Resources.New_Transformation_Name,
                        TransformationParam = transformationParam
                    };

                    transformationSetKind = TransformationSetKind.DatumAndProjection_and_Local;
                    datumTransformation = null;
                    projection = null;
                }
            }

            // The same list is attached to every transformation still present; after a Twostep
            // only the projected one remains. An empty list leaves the transformations without
            // control point pairs.
            var controlPointPairs = CreateControlPointPairs(coordinateSystem.CalibrationPointPairs);
            if (controlPointPairs.Count > 0)
            {
                if (datumTransformation != null)
                {
                    datumTransformation.ControlPointPairs = controlPointPairs;
                }
                if (projectedTransformation != null)
                {
                    projectedTransformation.ControlPointPairs = controlPointPairs;
                }
            }

            // Empty or missing names fall back to the default resource names.
            transformationSet = new TransformationSet
            {
                Name =
                    !String.IsNullOrEmpty(coordinateSystem.SystemName)
                        ? coordinateSystem.SystemName
                        : Resources.New_TransformationSet_Name,
                DataSource = dataSource,
                Ellipsoid = ellipsoid,
                Projection = projection,
                DatumTransformation = datumTransformation,
                ProjectedTransformation = projectedTransformation,
                TransformationSetKind = transformationSetKind
            };

            // Must be set at last 
            transformationSet.TargetDatum = transformationSet.DetermineTargetDatum();
        }

        #endregion

        #region Put Elements

        /// <summary>
        /// Replaces each component of the pending set with the catalog instance returned by the
        /// matching manager; a component is only replaced when the manager call returns true. Sets
        /// transformationSet to null when a customized projection has no matching predefined
        /// ellipsoid.
        /// </summary>
        private void ProcessCoordinateSystemComponents(ICatalogOperationUnit unit)
        {
            // For Onestep and Twostep sets the projection was cleared, so this and the customized
            // ellipsoid check are skipped.
            var projection = (Projection)transformationSet.Projection;
            if (projection != null && ProjectionManager.Instance.TryGetProjection(unit, ref projection))
            {
                transformationSet.Projection = projection;
            }

            var ellipsoid = (Ellipsoid)transformationSet.Ellipsoid;
            if (ellipsoid != null)
            {
                if (projection != null)
                {
                    // A customized projection requires the predefined ellipsoid that belongs to
                    // its ProjectionKind; the ellipsoid read from the file is discarded in favour
                    // of it.
                    var customizedProjectionParam = projection.ProjectionParam as Customized;
                    if (customizedProjectionParam != null)
                    {
                        IEllipsoid predefinedEllipsoid;
                        if (
                            !ProjectionManager.Instance.TryGetEllipsoid(
                                customizedProjectionParam.ProjectionKind,
                                EllipsoidManager.Instance.PredefinedEntities.Values,
                                out predefinedEllipsoid))
                        {
                            Logger.Info("Invalid ellipsoid for a customized projection.");
                            transformationSet = null; // Ignore the complete transformationSet
                            return;
                        }

                        // The referenced ellipsoid matches the customized projection

                        ellipsoid = (Ellipsoid)predefinedEllipsoid;
                    }
                }
                if (EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ellipsoid))
                {
                    transformationSet.Ellipsoid = ellipsoid;
                    // In a Twostep set the ellipsoid is held twice, so the resolved instance is
                    // written into the Twostep as well.
                    if (transformationSet.TransformationSetKind == TransformationSetKind.DatumAndProjection_and_Local
                     && transformationSet.ProjectedTransformation != null)
                    {
                        var twostep = transformationSet.ProjectedTransformation.TransformationParam as ITwostep;
                        if (twostep != null)
                        {
                            twostep.Ellipsoid = ellipsoid;
                        }
                    }
                }
            }

            var datumTransformation = (Transformation)transformationSet.DatumTransformation;
            if (datumTransformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref datumTransformation))
            {
                transformationSet.DatumTransformation = datumTransformation;
            }

            // Resolving the projected transformation can swap its parameter object, so afterwards
            // the Twostep's ellipsoid is resolved again and written to both the Twostep and the
            // set, keeping them pointing to one instance.
            var projectedTransformation = (Transformation)transformationSet.ProjectedTransformation;
            if (projectedTransformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref projectedTransformation))
            {
                transformationSet.ProjectedTransformation = projectedTransformation;
                if (transformationSet.TransformationSetKind == TransformationSetKind.DatumAndProjection_and_Local)
                {
                    var twostep = transformationSet.ProjectedTransformation.TransformationParam as ITwostep;
                    var ell = (Ellipsoid)twostep?.Ellipsoid;
                    if (ell != null &&
                        EllipsoidManager.Instance.TryGetEllipsoid(unit, ref ell))
                    {
                        twostep.Ellipsoid = ell;
                        transformationSet.Ellipsoid = ell;
                    }
                }
            }

            // Resolved the same way as the other transformations whenever the set has one.
            var localTransformation = (Transformation)transformationSet.LocalTransformation;
            if (localTransformation != null && TransformationManager.Instance.TryGetTransformation(unit, ref localTransformation))
            {
                transformationSet.LocalTransformation = localTransformation;
            }

            // The target datum is only recomputed when it is still undefined after the components
            // were replaced.
            if (transformationSet.TargetDatum == GeodeticDatumKind.Undefined)
            {
                transformationSet.TargetDatum = transformationSet.DetermineTargetDatum();
            }
        }

        /// <summary>
        /// Stores the set prepared by CreateTransformationSet; does nothing when none was built.
        /// </summary>
        private void PutCoordinateSystems(ICatalogOperationUnit unit)
        {
            if (transformationSet == null)
            {
                return;
            }

            ProcessCoordinateSystemComponents(unit);
            // ProcessCoordinateSystemComponents may have discarded the set, so the field is
            // checked again.
            if (transformationSet == null)
            {
                return;
            }

            // An equivalent set already in the catalog is reused; this data source is added as
            // another owner instead of storing a duplicate.
            var foundExistingTransformationSet =
                TransformationSetComparer.GetExistingTransformationSet(this.existingTransformationSets, this.transformationSet);

            if (foundExistingTransformationSet != null)
            {
                foundExistingTransformationSet.AddOwner(this.dataSource);
                unit.Put(foundExistingTransformationSet as TransformationSet, true);
                return;
            }

            // A new set gets names that do not clash with the existing sets before it is stored.
            this.transformationSet.EnsureUniqueNames(this.existingTransformationSets);
            this.transformationSet.AddOwner(this.dataSource);

            // Always put the TransformationSet by accessing the associated TrimbleXmlFile.

            if (this.transformationSet.DataSource == null)
            {
                // Without a data source on the set, the put goes through this import's data
                // source.
                unit.Put(this.dataSource, this.transformationSet, true);
            }
            else
            {
                unit.Put(this.transformationSet, true);
            }
        }

        #endregion

        #region Common Topography

        /// <summary>
        /// RTX and plain ECEF coordinates both become WGS84 Cartesian XYZ positions; a null input
        /// gives null.
        /// </summary>
        private static Position CreatePosition(RTXECEF rtxEcefPosition)
        {
            if (rtxEcefPosition != null)
            {
                return new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                    rtxEcefPosition.X, rtxEcefPosition.Y, rtxEcefPosition.Z, DimensionKind.XYZ);
            }

            return null;
        }

        private static Position CreatePosition(ECEF ecefPosition)
        {
            if (ecefPosition != null)
            {
                return new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                    ecefPosition.X, ecefPosition.Y, ecefPosition.Z, DimensionKind.XYZ);
            }

            return null;
        }

        /// <summary>
        /// Latitude and longitude are converted with ToLatitude and ToLongitude using
        /// AngularUnit.Radians, and the height is passed as it is, in a local ellipsoid reference
        /// system.
        /// </summary>
        private static Position CreatePosition(Local localEllipsoidalPosition)
        {
            if (localEllipsoidalPosition != null)
            {
                return new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalEllipsoid),
                    localEllipsoidalPosition.Latitude.ToLatitude(AngularUnit.Radians),
                    localEllipsoidalPosition.Longitude.ToLongitude(AngularUnit.Radians),
                    localEllipsoidalPosition.Height, DimensionKind.XYZ);
            }

            return null;
        }

        /// <summary>
        /// Local grid coordinates are taken in the order north, east, elevation, each as a distance
        /// in meters.
        /// </summary>
        private static Position CreatePosition(localGridPosType localGridPosition)
        {
            if (localGridPosition != null)
            {
                return new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                    localGridPosition.North.ToDistance(LinearUnit.Meter),
                    localGridPosition.East.ToDistance(LinearUnit.Meter),
                    localGridPosition.Elevation.ToDistance(LinearUnit.Meter), DimensionKind.XYZ);
            }

            return null;
        }

        /// <summary>
        /// Grid positions use the same LocalGrid reference system and axis order as local grid
        /// positions.
        /// </summary>
        private static Position CreatePosition(gridPosType gridPosition)
        {
            if (gridPosition != null)
            {
                return new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                    gridPosition.North.ToDistance(LinearUnit.Meter),
                    gridPosition.East.ToDistance(LinearUnit.Meter),
                    gridPosition.Elevation.ToDistance(LinearUnit.Meter), DimensionKind.XYZ);
            }

            return null;
        }

        /// <summary>
        /// Geodetic WGS84 coordinates with the same angle conversion as the local ellipsoidal case.
        /// </summary>
        private static Position CreatePosition(WGS84 wgs84Position)
        {
            if (wgs84Position != null)
            {
                return new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                    wgs84Position.Latitude.ToLatitude(AngularUnit.Radians),
                    wgs84Position.Longitude.ToLongitude(AngularUnit.Radians),
                    wgs84Position.Height, DimensionKind.XYZ);
            }

            return null;
        }

        /// <summary>
        /// Picks the first coordinate block present in the order WGS84, Grid, Local; the point
        /// itself must not be null. With none present, UndefinedPosition is returned instead of
        /// null.
        /// </summary>
        private static Position CreatePosition(Point point)
        {
            if (point.WGS84 != null)
            {
                return CreatePosition(point.WGS84);
            }
            if (point.Grid != null)
            {
                return CreatePosition(point.Grid);
            }
            if (point.Local != null)
            {
                return CreatePosition(point.Local);
            }
            return UndefinedPosition;
        }

        /// <summary>
        /// Same idea for a point record, with the precedence WGS84, ECEF, Grid, ComputedGrid,
        /// LocalGrid, ComputedLocalGrid, Local, RTXECEF. A record holding both WGS84 and Grid
        /// yields the WGS84 position.
        /// </summary>
        private static Position CreatePosition(PointRecord pointRecord)
        {
            if (pointRecord.WGS84 != null)
            {
                return CreatePosition(pointRecord.WGS84);
            }
            if (pointRecord.ECEF != null)
            {
                return CreatePosition(pointRecord.ECEF);
            }
            if (pointRecord.Grid != null)
            {
                return CreatePosition(pointRecord.Grid);
            }
            if (pointRecord.ComputedGrid != null)
            {
                return CreatePosition(pointRecord.ComputedGrid);
            }
            if (pointRecord.LocalGrid != null)
            {
                return CreatePosition(pointRecord.LocalGrid);
            }
            if (pointRecord.ComputedLocalGrid != null)
            {
                return CreatePosition(pointRecord.ComputedLocalGrid);
            }
            if (pointRecord.Local != null)
            {
                return CreatePosition(pointRecord.Local);
            }
            if (pointRecord.RTXECEF != null)
            {
                return CreatePosition(pointRecord.RTXECEF);
            }
            return UndefinedPosition;
        }

        /// <summary>
        /// Collects the text lines of both descriptions and then the note items, in that order,
        /// into one string.
        /// </summary>
        private static String ToPointInfo(
            pointDescType pointRecordDescription1,
            pointDescType pointRecordDescription2,
            Notes pointRecordNotes)
        {
            var pointInfoList = new List<String>();
            if (pointRecordDescription1?.Text != null)
            {
                pointInfoList.AddRange(pointRecordDescription1.Text);
            }
            if (pointRecordDescription2?.Text != null)
            {
                pointInfoList.AddRange(pointRecordDescription2.Text);
            }
            if (pointRecordNotes?.Items != null)
            {
                pointInfoList.AddRange(pointRecordNotes.Items);
            }

            // Lines are joined with the platform newline; for example description texts ["A"] and
            // notes ["n1", "n2"] give "A", "n1" and "n2" on three lines. With nothing collected
            // the result is null rather than an empty string.
            if (pointInfoList.Count != 0)
            {
                return String.Join(System.Environment.NewLine, pointInfoList);
            }
            return null;
        }

        #endregion

        #endregion

        #endregion
    }
}
