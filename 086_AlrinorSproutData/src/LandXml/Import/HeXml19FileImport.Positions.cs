using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using GridCoordinateType = Alrinor.Sprout.Data.LandXml.HeXml.V19.GridCoordinateType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Resolves the technical point for a point element by its uniqueID, creating one when no
        /// stored coordinates exist. Averaged points share one instance per abstract point name,
        /// and the first one processed wins.
        /// </summary>
        private void GetAndProcessTechnicalPoint(HexagonLandXMLPoint hexagonPoint)
        {
            TechnicalPoint technicalPoint = null;
            TechnicalPoint averagedPoint;

            // Elements without a uniqueID cannot be keyed in TechnicalPoints and are ignored.
            if (string.IsNullOrEmpty(hexagonPoint.uniqueID))
                return;

            technicalPoint = GetTechnicalPoint(hexagonPoint.uniqueID);
            if (technicalPoint == null)
            {
                technicalPoint = new TechnicalPoint();
#if OTHER_DOMAIN_VERSION // TechnicalPoint.SetParent
                technicalPoint.SetParent(GetOrCreateAbstractPoint(hexagonPoint.uniqueID));
#endif
#if OTHER_DOMAIN_VERSION // TechnicalPoint.SetParent
                technicalPoint.SetParent(this.DataSource);
#endif

                LandXmlFileImport.Logger.Info("No coordinates could be found for TechnicalPoint {0} referenced from HexagonLandXMLPoint {1}. Creating new TechnicalPoint.", hexagonPoint, hexagonPoint.uniqueID);
                this.TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
            }

            // When an averaged point with this name was already processed, later elements reuse it
            // and skip processing, so repeated averages never overwrite the first one's
            // coordinates.
#if OTHER_DOMAIN_VERSION // IAbstractPoint.Name
            if (hexagonPoint.pntClass == PointClassType.averaged && technicalPoint.AbstractPoint?.Name != null)
            {
#if OTHER_DOMAIN_VERSION // IAbstractPoint.Name
                if (AveragedPoints.TryGetValue(technicalPoint.AbstractPoint.Name, out averagedPoint))
                {
                    this.TechnicalPoints[hexagonPoint.uniqueID] = averagedPoint;
                    return;
                }
#endif
            }
#endif

            ProcessTechnicalPoint(technicalPoint, hexagonPoint);
            // The entry is reassigned after processing, so the key maps to the final instance even
            // when it was found rather than created.
            this.TechnicalPoints[hexagonPoint.uniqueID] = technicalPoint;

            // TryAdd keeps the first registration if the name is already present.
#if OTHER_DOMAIN_VERSION // IAbstractPoint.Name
            if (hexagonPoint.pntClass == PointClassType.averaged && technicalPoint.AbstractPoint?.Name != null)
                AveragedPoints.TryAdd(technicalPoint.AbstractPoint.Name, technicalPoint);
#endif
        }

        private void ProcessPointQuality(IPosition position, HexagonLandXMLPointPointQuality pointQuality)
        {
            IQuality quality;
            // The position keeps its previous quality when no quality can be built.
#if OTHER_DOMAIN_VERSION // aky guarded above
            if ((quality = CreateQuality(pointQuality, aky)) != null) 
                position.Quality = quality;
#endif
        }

        private void ProcessPosition(IPosition position, CartesianCoordinateType hexagonPosition)
        {
            // Without a reference system only the coordinate values are written, and the system
            // and height kinds stay untouched.
            var crs = (ICoordinateReferenceSystem)position.CRS;

            if (crs != null)
            {
                crs.CoordinateSystem = CoordinateSystemKind.Cartesian;
                crs.HeightKind = HeightKind.Fixed;
            }

            // NaN marks an absent component, and that component of the position keeps its previous
            // value.
            if (!double.IsNaN(hexagonPosition.x))
                position.X = hexagonPosition.x.ToDistance(this.LinearUnit);
            if (!double.IsNaN(hexagonPosition.y))
                position.Y = hexagonPosition.y.ToDistance(this.LinearUnit);

            if (double.IsNaN(hexagonPosition.z))
                return;

            position.Z = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(hexagonPosition.z, this.LinearUnit);
        }

        private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
        {
            var crs = (ICoordinateReferenceSystem) position.CRS;

            if (crs != null)
            {
                crs.CoordinateSystem = CoordinateSystemKind.Geodetic;

                // Elevation takes precedence over ellipsoidal height here, both for the height
                // kind and for Z further down.
                if (hexagonPosition.hghtESpecified)
                {
                    crs.HeightKind = HeightKind.Elevation;
                }
                else if (hexagonPosition.hghthOSpecified)
                {
                    crs.HeightKind = HeightKind.Ellipsoidal;
                }
            }

            // Latitude is stored in X and longitude in Y, both in the import's angular unit.
            if (hexagonPosition.latSpecified)
                position.X = Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitude(hexagonPosition.lat, this.LatLongAngularUnit);

            if (hexagonPosition.lonSpecified)
                position.Y = Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitude(hexagonPosition.lon, this.LatLongAngularUnit);

            if (hexagonPosition.hghtESpecified)
            {
                position.Z = (hexagonPosition.hghtE).ToDistance(this.HeightUnit);
            } else if (hexagonPosition.hghthOSpecified)
            {
                position.Z = (hexagonPosition.hghthO).ToDistance(this.HeightUnit);
            }          
        }

        private void ProcessPosition(IPosition position, GridCoordinateType hexagonPosition, CoordSysKind coordSysKind)
        {
            var crs = (ICoordinateReferenceSystem) position.CRS;
            if (crs != null)
            {
                crs.CoordinateSystem = coordSysKind == CoordSysKind.Vertical ? CoordinateSystemKind.TransverseMercatorHeight : CoordinateSystemKind.TransverseMercatorGrid;
                crs.GeodeticDatum = Alrinor.Sprout.Dom.GeodeticDatumKind.Local;

                // Unlike geodetic input, ellipsoidal height takes precedence over elevation on
                // grid coordinates.
                if (hexagonPosition.hghthOSpecified)
                    crs.HeightKind = HeightKind.Ellipsoidal;
                else if (hexagonPosition.hghtESpecified)
                    crs.HeightKind = HeightKind.Elevation;
            }

            // Northing is stored in X and easting in Y.
            if (hexagonPosition.nSpecified)
                position.X = hexagonPosition.n.ToDistance(this.LinearUnit);
            if (hexagonPosition.eSpecified)
                position.Y = hexagonPosition.e.ToDistance(this.LinearUnit);

            if (hexagonPosition.hghthOSpecified)
                position.Z = (hexagonPosition.hghthO).ToDistance(this.HeightUnit);
            else if (hexagonPosition.hghtESpecified)
                position.Z = (hexagonPosition.hghtE).ToDistance(this.HeightUnit);

            // Only vertical systems mark defined components. Horizontal counts only when both
            // easting and northing are present, and height counts when either height is present.
            if (coordSysKind != CoordSysKind.Vertical)
                return;

#if OTHER_DOMAIN_VERSION // IPosition.SetDefinedComponents
            position.SetDefinedComponents(
                hexagonPosition.eSpecified && hexagonPosition.nSpecified,
                hexagonPosition.hghthOSpecified || hexagonPosition.hghtESpecified);
#endif
        }
    }
}
