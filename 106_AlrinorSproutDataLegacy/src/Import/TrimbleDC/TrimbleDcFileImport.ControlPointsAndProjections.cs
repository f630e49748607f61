/*
 * Converts records read from a Trimble DC file into domain coordinate-system objects: projection
 * parameter sets, ellipsoids and GPS calibration control point pairs. Each builder returns null
 * when its record is null or a required numeric field is NaN, so a caller can skip incomplete
 * records instead of catching exceptions. False origins and residuals go through the instance's
 * linearUnit, while origin longitude and latitude are always read in grads. Control point pairs
 * look up point names in technicalPointsByName, so that dictionary must be filled before
 * CreateControlPointPairs runs. TryGetExistingEllipsoid lets an ellipsoid built by CreateEllipsoid
 * be swapped for an equal stored or predefined one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleDC
{
    internal sealed partial class TrimbleDcFileImport : TrimbleDcFile
    {
        /// <summary>
        /// Maps the area of an ExtendedProjectionRecord to one of three Danish customized
        /// projection kinds. It returns null for a null record, for a record of any other type, and
        /// for an area outside Zeeland, Jutland and Bornholm.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized CreateCustomizedProjectionDenmark(System.Object projectionRecord)
        {
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized customized;
            if (projectionRecord == null)
                return null;
            customized = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized();
            Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.ExtendedProjectionRecord extendedProjectionRecord = projectionRecord as Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.ExtendedProjectionRecord;
            if (extendedProjectionRecord == null)
                return null;
            switch (extendedProjectionRecord.ProjectionArea)
            {
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.ProjectionArea.Zeeland:
                customized.ProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkSjelland;
                break;
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.ProjectionArea.Jutland:
                customized.ProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkJylland;
                break;
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.ProjectionArea.Bornholm:
                customized.ProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkBornholm;
                break;
            }
            // An unmatched area leaves ProjectionKind as a fresh Customized has it, so this check
            // is what rejects those areas.
            if (customized.ProjectionKind == Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Undefined)
                return null;
            return customized;
        }

        /// <summary>
        /// Vertical gives Height and Horizontal gives Position, while both VerticalAndHorizontal
        /// and Any give PositionAndHeight. Values outside the listed cases fall back to None rather
        /// than throwing.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage ToControlPointUsage(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.Dimensions dimensions)
        {
            switch (dimensions)
            {
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.Dimensions.None:
                return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.None;
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.Dimensions.Vertical:
                return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.Height;
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.Dimensions.Horizontal:
                return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.Position;
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.Dimensions.VerticalAndHorizontal:
                return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.PositionAndHeight;
            case Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums.Dimensions.Any:
                return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.PositionAndHeight;
            default:
                return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage.None;
            }
        }

        /// <summary>
        /// On success the ref argument is replaced by the matching existing instance and true is
        /// returned; on false it is left as passed. A null operation unit or null ellipsoid returns
        /// false at once.
        /// </summary>
        private static System.Boolean TryGetExistingEllipsoid(System.Object catalogOperationUnit, ref Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid ellipsoid)
        {
            Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit;
            System.Collections.Generic.HashSet<Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid> candidates;
            if (catalogOperationUnit == null)
                return false;
            if (ellipsoid == null)
                return false;
            // The direct cast throws InvalidCastException if the object is not an
            // ICatalogOperationUnit.
            operationUnit = (Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)catalogOperationUnit;
            // The manager's own lookup is tried first; the tolerance scan below runs only when it
            // reports no match.
            if (((Alrinor.Sprout.Dom.Persistence.EllipsoidManager)EllipsoidManager.Instance).TryGetEllipsoid(operationUnit, ref ellipsoid))
                return true;
            // The HashSet drops repeated references, so each ellipsoid in the operation unit or
            // the predefined set is compared once.
            candidates = System.Linq.Enumerable.ToHashSet<Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid>(operationUnit.Get<Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid>(), System.Collections.Generic.EqualityComparer<Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid>.Default);
            candidates.AddRange<Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid>(operationUnit.Get<Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid>());
            candidates.AddRange<Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid>(((Alrinor.Sprout.Dom.Persistence.EllipsoidManager)EllipsoidManager.Instance).PredefinedEntities.Values);
            foreach (Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid existing in candidates)
            {
                // Both values must agree for a match: semi-major axis to 8 decimal places and
                // flattening to 12. Flattening is near 0.00335 for common ellipsoids, so it needs
                // the finer count. The first match in enumeration order wins.
                if (ellipsoid.SemiMajorAxis.AlmostEqualInDecimalPlaces(existing.SemiMajorAxis, 8) && ellipsoid.Flattening.AlmostEqualInDecimalPlaces(existing.Flattening, 12))
                {
                    ellipsoid = (Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid)existing;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Longitude, latitude, false easting and false northing are all required; a NaN in any of
        /// them gives null. No scale factor is set on this projection.
        /// </summary>
        private Alrinor.Sprout.Dom.CoordinateSystems.Projections.ProjectionParam CreateCassiniSoldner(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.ProjectionRecord projectionRecord)
        {
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner cassiniSoldner;
            if (projectionRecord == null || double.IsNaN(projectionRecord.OriginEast) || double.IsNaN(projectionRecord.OriginNorth) || double.IsNaN(projectionRecord.Latitude) || double.IsNaN(projectionRecord.Longitude))
                return null;
            cassiniSoldner = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner();
            // Distances follow the file's linear unit held in this.linearUnit, unlike the origin
            // angles below.
            cassiniSoldner.FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit);
            cassiniSoldner.FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit);
            // Origin angles are converted from grads whatever this.angularUnit is.
            cassiniSoldner.Lambda0 = projectionRecord.Longitude.ToLongitude(AngularUnit.Grads);
            cassiniSoldner.Phi0 = projectionRecord.Latitude.ToLatitude(AngularUnit.Grads);
            return cassiniSoldner;
        }

        /// <summary>
        /// Returns null when either point name is blank or missing from technicalPointsByName, so
        /// unresolved calibration points are dropped. Both resolved points are wrapped as
        /// ControlPoint and the record's Dimensions decide the usage.
        /// </summary>
        private Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair CreateControlPointPair(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.GpsCalibrationPointRecord gpsCalibrationPointRecord)
        {
            Alrinor.Sprout.Dom.TechnicalPoint technicalPoint;
            Alrinor.Sprout.Dom.TechnicalPoint point;
            System.Double angle;
            System.Double cep;
            System.Double heightAngle;
            if (gpsCalibrationPointRecord == null || string.IsNullOrWhiteSpace(gpsCalibrationPointRecord.SourcePointName) || string.IsNullOrWhiteSpace(gpsCalibrationPointRecord.DestinationPointName) || !this.technicalPointsByName.TryGetValue(gpsCalibrationPointRecord.SourcePointName, out technicalPoint) || !this.technicalPointsByName.TryGetValue(gpsCalibrationPointRecord.DestinationPointName, out point))
                return null;
            // A NaN residual counts as zero instead of rejecting the record.
            angle = !double.IsNaN(gpsCalibrationPointRecord.ResidualHorizontal) ? gpsCalibrationPointRecord.ResidualHorizontal.ToDistance(this.linearUnit) : 0d;
            heightAngle = !double.IsNaN(gpsCalibrationPointRecord.ResidualVertical) ? gpsCalibrationPointRecord.ResidualVertical.ToDistance(this.linearUnit) : 0d;
            // cep works out to |residual| / √2; for example a horizontal residual of 0.03 gives
            // √(0.0009 / 2) ≈ 0.0212.
            cep = System.Math.Sqrt(System.Math.Pow(angle, 2) / 2);
            // Dom's ControlPointPair keeps no standard deviation, so cep and heightAngle are not stored.
            return new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointPair
            {
                SourcePoint = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint((Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint),
                DestinationPoint = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint((Alrinor.Sprout.Dom.ITechnicalPoint)point),
                ControlPointUsage = TrimbleDcFileImport.ToControlPointUsage(gpsCalibrationPointRecord.Dimensions)
            };
        }

        /// <summary>
        /// Builds one pair per record in input order and skips records for which
        /// CreateControlPointPair returns null, so the list may be shorter than the input or empty.
        /// A null sequence throws NullReferenceException at the foreach.
        /// </summary>
        private System.Collections.Generic.List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> CreateControlPointPairs(System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.GpsCalibrationPointRecord> gpsCalibrationPointRecords)
        {
            System.Collections.Generic.List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair> controlPointPairs;
            controlPointPairs = new System.Collections.Generic.List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>();
            foreach (Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.GpsCalibrationPointRecord gpsCalibrationPointRecord in gpsCalibrationPointRecords)
                controlPointPairs.AddIfNotNull<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>(this.CreateControlPointPair(gpsCalibrationPointRecord));
            return controlPointPairs;
        }

        /// <summary>
        /// Needs the same four origin fields as Cassini-Soldner and also reads a scale factor.
        /// </summary>
        private Alrinor.Sprout.Dom.CoordinateSystems.Projections.ProjectionParam CreateDoubleStereographic(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.ProjectionRecord projectionRecord)
        {
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.DoubleStereographic doubleStereographic;
            if (projectionRecord == null || double.IsNaN(projectionRecord.Longitude) || double.IsNaN(projectionRecord.Latitude) || double.IsNaN(projectionRecord.OriginEast) || double.IsNaN(projectionRecord.OriginNorth))
                return null;
            doubleStereographic = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.DoubleStereographic();
            doubleStereographic.FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit);
            doubleStereographic.FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit);
            doubleStereographic.Lambda0 = projectionRecord.Longitude.ToLongitude(AngularUnit.Grads);
            doubleStereographic.Phi0 = projectionRecord.Latitude.ToLatitude(AngularUnit.Grads);
            // A missing scale factor (NaN) defaults to 1, the unscaled case.
            doubleStereographic.Scale = !double.IsNaN(projectionRecord.ScaleFactor) ? projectionRecord.ScaleFactor : 1d;
            return doubleStereographic;
        }

        /// <summary>
        /// Builds a new ellipsoid under the default name from resources. The result is a fresh
        /// instance, so callers that want to reuse an existing ellipsoid pass it to
        /// TryGetExistingEllipsoid afterwards.
        /// </summary>
        private Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid CreateEllipsoid(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.LocalEllipsoidRecord localEllipsoidRecord)
        {
            Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid ellipsoid;
            if (localEllipsoidRecord == null || double.IsNaN(localEllipsoidRecord.Radius) || double.IsNaN(localEllipsoidRecord.InverseFlattening))
                return null;
            ellipsoid = new Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid(Resources.New_Ellipsoid_Name);
            ellipsoid.SemiMajorAxis = localEllipsoidRecord.Radius.ToDistance(this.linearUnit);
            // The record stores inverse flattening; 298.257223563 becomes about 0.0033528107. An
            // inverse flattening of 0 yields positive infinity under double division rather than
            // an exception.
            ellipsoid.Flattening = 1d / localEllipsoidRecord.InverseFlattening;
            return ellipsoid;
        }

        /// <summary>
        /// Requires the four origin fields; the scale factor is optional and defaults to 1 when
        /// NaN.
        /// </summary>
        private Alrinor.Sprout.Dom.CoordinateSystems.Projections.ProjectionParam CreateLambert(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.ProjectionRecord projectionRecord)
        {
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert lambert;
            if (projectionRecord == null || double.IsNaN(projectionRecord.Longitude) || double.IsNaN(projectionRecord.Latitude) || double.IsNaN(projectionRecord.OriginEast) || double.IsNaN(projectionRecord.OriginNorth))
                return null;
            lambert = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert();
            lambert.FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit);
            lambert.FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit);
            lambert.Lambda0 = projectionRecord.Longitude.ToLongitude(AngularUnit.Grads);
            lambert.Phi0 = projectionRecord.Latitude.ToLatitude(AngularUnit.Grads);
            // Phi is filled from the same Latitude field as Phi0, so the two are always equal
            // here.
            lambert.Phi = projectionRecord.Latitude.ToLatitude(AngularUnit.Grads);
            lambert.Scale = !double.IsNaN(projectionRecord.ScaleFactor) ? projectionRecord.ScaleFactor : 1d;
            return lambert;
        }

        /// <summary>
        /// Besides the origin fields, both Orientation1 and Orientation2 must be present, or null
        /// is returned. No scale factor is read.
        /// </summary>
        private Alrinor.Sprout.Dom.CoordinateSystems.Projections.ProjectionParam CreateLambert2(Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records.ProjectionRecord projectionRecord)
        {
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert2 lambert2;
            if (projectionRecord == null || double.IsNaN(projectionRecord.Longitude) || double.IsNaN(projectionRecord.Latitude) || double.IsNaN(projectionRecord.Orientation1) || double.IsNaN(projectionRecord.Orientation2) || double.IsNaN(projectionRecord.OriginEast) || double.IsNaN(projectionRecord.OriginNorth))
                return null;
            lambert2 = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert2();
            lambert2.FalseE = projectionRecord.OriginEast.ToDistance(this.linearUnit);
            lambert2.FalseN = projectionRecord.OriginNorth.ToDistance(this.linearUnit);
            lambert2.Lambda0 = projectionRecord.Longitude.ToLongitude(AngularUnit.Grads);
            lambert2.Phi0 = projectionRecord.Latitude.ToLatitude(AngularUnit.Grads);
            // The two parallels use the instance's angularUnit, while Lambda0 and Phi0 above use
            // grads, so changing angularUnit affects only these two values.
            lambert2.Phi1 = projectionRecord.Orientation1.ToLatitude(this.angularUnit);
            lambert2.Phi2 = projectionRecord.Orientation2.ToLatitude(this.angularUnit);
            return lambert2;
        }
    }
}
