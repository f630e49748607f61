using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        #region Units

        private Units CreateMetricUnits(IUnitSettings unitSettings)
        {
            #region Area Unit

            var metricArea = ToMetricAreaUnit(unitSettings.AreaUnit);

            #endregion

            #region Linear Unit

            var metricLinear = ToMetricLinearUnit(unitSettings.DistanceUnit);

            #endregion

            #region Volume Unit

            var metricVolume = ToMetricVolumeUnit(unitSettings.VolumeUnit);
            
            #endregion

            #region Temperature Unit

            var metricTemperature = ToMetricTemperatureUnit(unitSettings.TemperatureUnit);

            #endregion

            #region Pressure Unit

            var metricPressure = ToMetricPressureUnit(unitSettings.PressureUnit);

            #endregion

            #region Diameter Unit

            // Diameter, width, height and elevation all derive from the one distance setting.
            var metricDiameter = ToMetricDiameterUnit(unitSettings.DistanceUnit);

            #endregion

            #region Width Unit

            var metricWidth = ToMetricWidthUnit(unitSettings.DistanceUnit);

            #endregion

            #region Height Unit

            var metricHeight = ToMetricHeightUnit(unitSettings.DistanceUnit);

            #endregion

            #region Angular Unit

#if OTHER_DOMAIN_VERSION
            var angularUnit = ToAngularUnit(unitSettings.DirectionUnit);
#endif

            #endregion

            #region LatLong Angular Unit

            // The lat/long angular unit is chosen without consulting the user settings.
            var latLongAngularUnit = ToLatLongAngularUnit();

            #endregion

            #region Elevation Unit

            var metricElevation = ToMetricElevationUnit(unitSettings.DistanceUnit);

            #endregion

            // The specified flags tell the serializer to emit these optional attributes.
            // Attributes whose flag stays false are omitted from the output.
            var metric = new Metric
            {
                areaUnit = metricArea,
                linearUnit = metricLinear,
                volumeUnit = metricVolume,
                temperatureUnit = metricTemperature,
                pressureUnit = metricPressure,
                areaUnitSpecified = true,
                diameterUnit = metricDiameter,
                diameterUnitSpecified = true,
                widthUnit = metricWidth,
                widthUnitSpecified = true,
                heightUnitSpecified = true,
                heightUnit = metricHeight,
#if OTHER_DOMAIN_VERSION
                angularUnit = angularUnit,
#endif
#if OTHER_DOMAIN_VERSION
                directionUnit = angularUnit,
#endif
                latLongAngularUnit = latLongAngularUnit,
                elevationUnit = metricElevation,
            };

            var units = new Units
            {
                Item = metric
            };

            return units;
        }

        #endregion

        #region Points

        private IEnumerable<CgPoints> CreatePoints(ICatalogOperationUnit workUnit)
        {
            var cgPointsList = new List<CgPoints>();
            var plainPoints = new List<CgPoint>();
            var points = workUnit.Get<TechnicalPoint>();

            // Null entries are removed both before and after filtering, so GetCgPointReference
            // never receives null.
            var orderedPoints = DataContext.GetFiltered(points.Where(point => point is not null))
                .WhereNotNull()
                .Select(GetCgPointReference)
#if OTHER_DOMAIN_VERSION // IPointInfo.CreationTime
                .OrderByDescending(point => point.Info.CreationTime)
#endif
                ;

            // Duplicates are dropped by identity, not value equality. With the descending
            // creation-time order above, an enumeration of the set is intended to visit newer
            // points first.
            var uniquePoints = orderedPoints.ToHashSet(IdentityComparer<ITechnicalPoint>.Instance);

            foreach (var technicalPoint in uniquePoints)
            {
                var abstractPoint = technicalPoint.AbstractPoint;
                if (abstractPoint is null)
                {
                    // A point without an abstract point is skipped entirely and does not reach the
                    // plain group.
                    continue;
                }
                var cgPoint = CreateCgPoint(technicalPoint);

                if (abstractPoint.CodeInstances is not null && abstractPoint.CodeInstances.Count > 0)
                {
                    // Only the first code instance becomes a feature. Annotations, when present,
                    // follow it as a second feature in the same group.
                    var features = new List<Feature>{CreateFeature(abstractPoint.CodeInstances.FirstOrDefault()) };
                    if (technicalPoint.Info.HasAnnotations())
                    {
                        features.Add(CreateAnnotations(technicalPoint.Info));
                    }

                    var cgPoints = new CgPoints
                    {
                        CgPoint = new List<CgPoint> { cgPoint }.ToArray(),
                        Feature = features.ToArray()
                    };
                    cgPointsList.Add(cgPoints);
                }
                else if (technicalPoint.Info.HasAnnotations())
                {
                    var cgPoints = new CgPoints
                    {
                        CgPoint = new List<CgPoint> { cgPoint }.ToArray(),
                        Feature = new List<Feature>{CreateAnnotations(technicalPoint.Info)}.ToArray(),
                    };

                    cgPointsList.Add(cgPoints);
                }
                else
                {
                    plainPoints.Add(cgPoint);
                }
            }

            // Points with neither a code nor annotations are collected into one trailing group
            // without features. This group is always appended, so the result has at least one
            // element even when no point qualifies, and its CgPoint array can then be empty.
            cgPointsList.Add(new CgPoints { CgPoint = plainPoints.ToArray() });

            return cgPointsList;
        }
        #endregion

        /// <summary>
        /// Date and time take the same DateTime value. The serializer writes the date part to one
        /// attribute and the time part to the other.
        /// </summary>
        private void InitializeRawLandXml(string version, string language, bool isReadOnly, DateTime dateTime)
        {
            RawLandXml.version = version;
            RawLandXml.readOnly = isReadOnly;
            RawLandXml.language = language;
            RawLandXml.date = dateTime;
            RawLandXml.time = dateTime;
        }

        private void SetOrdinates(PointType point, ITechnicalPoint technicalPoint, IPosition position, ICoordinateReferenceSystem crs)
        {
            #region Position

            // A grid position's metres are no latitude and longitude; it is written as text alone.
            if (position.HasXY() && crs.CoordinateSystem != CoordinateSystemKind.Grid)
            {
                point.latitudeSpecified = true;
                point.latitude = position.X.ToLatitudeInUnit(LatLongAngularUnit);
                point.longitudeSpecified = true;
                point.longitude = position.Y.ToLongitudeInUnit(LatLongAngularUnit);
            }

            if (position.HasZ())
            {
                // ellipsoidal height
                if (crs.HeightKind == HeightKind.Ellipsoidal)
                {
                    point.ellipsoidHeightSpecified = true;
                    point.ellipsoidHeight = position.Z.ToDistanceInUnit(HeightUnit);
                }
            }

            #endregion

            var extendedPosition = new ExtendedPosition(technicalPoint, DataContext.OrdinateProvider, DataContext.TransformationSetProvider);

            // The local grid text overwrites any earlier Text on the point, and is written only
            // when a local grid position can be derived.
            if (extendedPosition.LocalGridPosition is not null)
            {
                point.Text = extendedPosition.LocalGridPosition.ToString(LinearUnit);
            }
        }

        private void SetQuality(PointType cgPoint, ITechnicalPoint technicalPoint)
        {
            // Both arguments are required. A missing position or quality is not an error and only
            // skips the quality fields.
            if (technicalPoint is null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            if (cgPoint is null)
            {
                throw new ArgumentNullException(nameof(cgPoint));
            }

            // Standard errors are written only when a quality exists and the deviations can be
            // computed. A false result leaves all three error fields unspecified.
            if (technicalPoint.Position is null || technicalPoint.Position.Quality is null || !technicalPoint.Position.ComputeStandardDeviations(out var northingStdError, out var eastingStdError, out var elevationStdError))
            {
                return;
            }

            // Each error is checked separately, so a point can carry, for example, horizontal
            // errors with no elevation error when that value is NaN.
            if (!double.IsNaN(northingStdError))
            {
                cgPoint.northingStdErrorSpecified = true;
                // Errors are converted into the linear unit, not the height unit, so
                // elevationStdError shares the unit of the horizontal errors.
                cgPoint.northingStdError = northingStdError.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(eastingStdError))
            {
                cgPoint.eastingStdErrorSpecified = true;
                cgPoint.eastingStdError = eastingStdError.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(elevationStdError))
            {
                cgPoint.elevationStdErrorSpecified = true;
                cgPoint.elevationStdError = elevationStdError.ToDistanceInUnit(LinearUnit);
            }

            return;
        }

        private void SetPosition(PointType point, ITechnicalPoint technicalPoint)
        {
            if (technicalPoint is null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            if (point is null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            // Points without a position or coordinate reference system are left without
            // coordinates instead of throwing.
            var technicalPosition = technicalPoint.Position;
            if (technicalPosition is null)
            {
                return;
            }

            var crs = technicalPosition.CRS;
            if (crs is null)
            {
                return;
            }

            // Grid positions are rebuilt and validated before ordinates are written. Planar
            // positions are written as they stand. Geographic and local positions carry only an
            // ellipsoid height and a text form, never latitude and longitude fields.
            switch (crs.CoordinateSystem)
            {
                // An undefined system leaves the point without coordinates rather than failing the
                // export.
                case CoordinateSystemKind.Undefined:
                    break;
                case CoordinateSystemKind.Grid:
                    var position = new Position(technicalPosition);
                    if (position.IsValid)
                    {
                        SetOrdinates(point, technicalPoint, position, crs);
                    }
                    break;
                case CoordinateSystemKind.Planar:
                    SetOrdinates(point, technicalPoint, technicalPosition, crs);
                    break;
                case CoordinateSystemKind.Geographic:
                case CoordinateSystemKind.Local:
                    if (technicalPosition.HasZ() && crs.HeightKind == HeightKind.Ellipsoidal)
                    {
                        point.ellipsoidHeightSpecified = true;
                        point.ellipsoidHeight = technicalPosition.Z.ToDistanceInUnit(HeightUnit);
                    }
                    point.Text = technicalPosition.ToString(LinearUnit);
                    break;
                default:
                    // A new coordinate system kind must be handled here, or every point using it
                    // aborts the export.
                    throw new ArgumentOutOfRangeException(nameof(technicalPoint), $"Unknown system: {crs.CoordinateSystem}");
            }

            return;
        }

        #region AngularUnitType
        private angularType ToAngularUnit(AngularUnit angularUnit)
        {
            // The chosen unit is stored before mapping so later conversions use the same setting.
            // Unsupported values throw and stop building the unit block.
            AngularUnit = angularUnit;

            switch (angularUnit)
            {
#if OTHER_DOMAIN_VERSION
                case AngularUnit.Centesimal:
                case AngularUnit.CentesimalMil:
                case AngularUnit.KiloMils:
#endif
                case AngularUnit.Grads:
                    return angularType.grads;
#if OTHER_DOMAIN_VERSION
                case AngularUnit.BritishMils:
#endif
                case AngularUnit.DecimalDegrees:
                    return angularType.decimaldegrees;
#if OTHER_DOMAIN_VERSION
                case AngularUnit.Decimal:
#endif
                case AngularUnit.DecimalDMS:
                    return angularType.decimalddmmss;
                case AngularUnit.Radians:
                    return angularType.radians;
                default:
                    throw new ArgumentOutOfRangeException(nameof(angularUnit));
            }
        }
        #endregion

        #region Area
        private impArea ToImperialAreaUnit(AreaUnit areaUnit)
        {
            // The stored unit is overwritten when a substitute is chosen, so area values are later
            // converted into the unit actually declared in the file.
            AreaUnit = areaUnit;

            switch (areaUnit)
            {
                case AreaUnit.Acre:
                    return impArea.acre;

                case AreaUnit.SquareMeter:
                case AreaUnit.Hectare:
                case AreaUnit.SquareKilometers:
                case AreaUnit.SquareCentimeter:
                case AreaUnit.SquareMillimeter:
                    // Metric areas are not valid in the imperial block and fall back to square
                    // feet. The substitution is logged with the replacement first and the original
                    // second.
                    Logger.Info(Strings.WrongAreaUnitMetric_2_Param,
                    AreaUnit.SquareFeet,
                    areaUnit);
                    AreaUnit = AreaUnit.SquareFeet;
                    return impArea.squareFoot;

                case AreaUnit.SquareFeet:
                    return impArea.squareFoot;

                case AreaUnit.SquareInch:
                    return impArea.squareInch;

                case AreaUnit.SquareMiles:
                    return impArea.squareMiles;

#if OTHER_DOMAIN_VERSION
                case AreaUnit.SquareYards:
                case AreaUnit.USSurveyAcre:
                case AreaUnit.SquareUsSurveyMiles:
                    // These imperial units have no matching entry in the format, so square feet is
                    // used instead. Passing, say, USSurveyAcre logs it and stores SquareFoot.
                    Logger.Info(Strings.WrongAreaUnit_2_Params,
                    AreaUnit.SquareFeet,
                    areaUnit);
                    AreaUnit = AreaUnit.SquareFeet;
                    return impArea.squareFoot;
#endif

                default:
                    throw new ArgumentOutOfRangeException(nameof(areaUnit));
            }
        }  
        #endregion

        #region DiameterUnit
        private impDiameter ToImperialDiameterUnit(LinearUnit linearUnit)
        {
            // As with area, the stored unit follows any substitution so diameters are converted
            // into the declared unit.
            DiameterUnit = linearUnit;

            switch (linearUnit)
            {
                case LinearUnit.Foot:
                    return impDiameter.foot;
                case LinearUnit.Inch:
                    return impDiameter.inch;
                case LinearUnit.UsSurveyFoot:
                    return impDiameter.USSurveyFoot;
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                    Logger.Info(Strings.WrongDiameterUnit_2_Params,
                        LinearUnit.Foot,
                        linearUnit);
                    DiameterUnit = LinearUnit.Foot;
                    return impDiameter.foot;
                // Survey miles map to the survey foot, not the international foot, to stay in the
                // same foot definition.
                case LinearUnit.UsSurveyMile:
                    Logger.Info(Strings.WrongDiameterUnit_2_Params,
                        LinearUnit.UsSurveyFoot,
                        linearUnit);
                    DiameterUnit = LinearUnit.UsSurveyFoot;
                    return impDiameter.USSurveyFoot;
                case LinearUnit.Meter:
                case LinearUnit.Decimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Millimeter:
                    // Metric lengths fall back to the international foot in the imperial diameter
                    // block.
                    Logger.Info(Strings.WrongDiameterUnitMetric_2_Params,
                        LinearUnit.Foot,
                        linearUnit);
                    DiameterUnit = LinearUnit.Foot;
                    return impDiameter.foot;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearUnit));
            }
        }

        #endregion
    }
}
