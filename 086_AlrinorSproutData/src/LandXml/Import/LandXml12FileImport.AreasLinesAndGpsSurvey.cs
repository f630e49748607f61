using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        private static BoundaryTrimKind ToTrimKind(bool edgeTrim)
        {
            return edgeTrim ? BoundaryTrimKind.SingleEdgeTrim : BoundaryTrimKind.NoTrimming;
        }

        /// <summary>
        /// Each parcel with items becomes one area; parcels whose geometry yields no curves are
        /// skipped, while a parcel that builds an invalid area aborts the whole import.
        /// </summary>
        private void CreateAreas()
        {
            foreach (Parcel parcel in RawLandXml.Items.OfType<Parcels>().SelectMany(ass => ass.Parcel)
                .Where(parcel => parcel.Items?.Any() == true))
            {
                // Null curves from the coordinate geometry are dropped before the polygon is
                // built, so a parcel whose geometry yields nothing ends up with zero segments.
#if OTHER_DOMAIN_VERSION
                Polygon polygon = new Polygon(parcel
                    .Items
                    .OfType<CoordGeom>()
                    .SelectMany(GetCurvesFromCoordGeom)
                    .Select(curveInfo => curveInfo.Curve)
                    .WhereNotNull(), DimensionKind.ThreeD);
#endif

#if OTHER_DOMAIN_VERSION
                if (polygon.Count <= 0)
                {
                    continue;
                }
#endif

                Alrinor.Sprout.Dom.Features.Area area = new Alrinor.Sprout.Dom.Features.Area
                {
#if OTHER_DOMAIN_VERSION
                    Curve = polygon,
#endif
                };

                // The parcel name is preferred as the id, and oID is used only when the name is
                // null or empty.
#if OTHER_DOMAIN_VERSION
                area.SetId(string.IsNullOrEmpty(parcel.name) ? parcel.oID : parcel.name);
#endif

                if (parcel.Feature != null)
                {
                    // Only the first feature of the parcel supplies codes; any further features
                    // are ignored.
                    var feature = parcel.Feature
                        .FirstOrDefault();

                    var code = feature.ToDictionary();

                    ProcessAreaCodes(area, code);
                }

                // Areas are registered under their feature code only when one was set, but an
                // uncoded area is still validated below.
#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(area.FeatureCode))
                {
                    Areas.TryAddChecked(area.FeatureCode, area);
                }
#endif

                // The check runs after registration, so an invalid area has already been added to
                // Areas when the exception is thrown.
                if (!area.IsValid)
                {
                    throw new InvalidDataException(Alrinor.Sprout.Data.LandXml.Properties.Resources.InvalidFileFormat);
                }
            }
        }

        private Alrinor.Sprout.Dom.Features.Contour CreateContour(Contours contours)
        {
            var contour = new Alrinor.Sprout.Dom.Features.Contour();
            // Every curve of a contour level is cast to Arc, so a non-arc curve in a contour makes
            // the cast throw.
#if OTHER_DOMAIN_VERSION
            contour.ContourLines.AddRange(contours.Contour.Select(c => new ContourLine2(c.Level, c.CoordGeom
                .SelectMany(GetCurvesFromCoordGeom)
                .Select(curveInfo => curveInfo.Curve).WhereNotNull().Cast<Arc>())));
#endif

            return contour;
        }

        private void CreateLines()
        {
            foreach (var planFeature in RawLandXml.Items.OfType<PlanFeatures>()
                .SelectMany(pFeatures => pFeatures.PlanFeature).Where(pFeature => pFeature.Items?.Any() == true))
            {
#if OTHER_DOMAIN_VERSION
                Polyline polyline = new Polyline(planFeature.Items
                    .OfType<CoordGeom>()
                    .SelectMany(GetCurvesFromCoordGeom)
                    .Select(curveInfo => curveInfo.Curve)
                    .WhereNotNull(), DimensionKind.ThreeD);
#endif

#if OTHER_DOMAIN_VERSION
                if (polyline.Count <= 0)
                {
                    continue;
                }
#endif

                // A single curve is stored on its own rather than wrapped in a one-element
                // polyline.
                Alrinor.Sprout.Dom.Features.Line line = new Alrinor.Sprout.Dom.Features.Line
                {
#if OTHER_DOMAIN_VERSION
                    Curve = polyline.Count > 1 ? polyline : (ICurve)polyline[0],
#endif
                };
#if OTHER_DOMAIN_VERSION
                line.SetId(planFeature.name);
#endif

                // FirstOrDefault can yield null when the plan feature has no Feature item;
                // ToDictionary is then called on that null value.
                var feature = planFeature.Items
                    .OfType<Alrinor.Sprout.Data.LandXml.V12.Feature>()
                    .FirstOrDefault();

                var code = feature.ToDictionary();

                ProcessLineCodes(line, code);

#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(line.FeatureCode))
                {
                    Lines.TryAddChecked(line.FeatureCode, line);
                }
#endif

                if (!line.IsValid)
                {
                    throw new InvalidDataException(Alrinor.Sprout.Data.LandXml.Properties.Resources.InvalidFileFormat);
                }
            }
        }

        protected Dictionary<string, GPSSetup> LandXmlGPSSetups => landXmlGpsSetups;

#if OTHER_DOMAIN_VERSION
        protected static IQuality GetWGS84CartesianQuality(Sprout.Dom.Gnss.GNSSInstrumentSetup gnssInstrumentSetup)
        {
            if (gnssInstrumentSetup == null)
            {
                return null;
            }

            IPosition setupPosition = gnssInstrumentSetup.TechnicalPoint?.Position;

            // Quality is reported only for WGS84 positions that carry one.
#if OTHER_DOMAIN_VERSION
            if (setupPosition?.Quality == null || !setupPosition.IsWgs84)
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (setupPosition.IsCartesian)
            {
                return setupPosition.Quality;
            }
#endif

            // The setup position is copied before conversion, so TryConvertToCartesian leaves the
            // instrument setup's own position untouched.
            Position position = new Position(setupPosition);

#if OTHER_DOMAIN_VERSION
            return position.TryConvertToCartesian() ? position.Quality : null;
#endif
        }
#endif

        protected IGNSSPppMeasurementInfo CreateGNSSPppMeasurementInfo(GPSSetup gpsSetup)
        {
            GNSSPppMeasurementInfo result = null;

            if (gpsSetup != null)
            {
                result = new GNSSPppMeasurementInfo
                {
#if OTHER_DOMAIN_VERSION
                    AntennaHeight = Alrinor.Sprout.Extensions.AngleExtensions.FromDegreesOrMetres(gpsSetup.antennaHeight, LinearUnit),
#endif
                    AntennaHeightKind = AntennaHeightKind.AntennaHeightToCenterOfGround
                };

                if (gpsSetup.startTimeSpecified)
                {
                    result.StartOfOccupation = new GPSTime(gpsSetup.startTime);

                    // Duration needs both times; an end time without a start time is ignored. For
                    // example, 10:00:00 to 10:30:00 gives 1800 seconds.
                    if (gpsSetup.endTimeSpecified)
                    {
#if OTHER_DOMAIN_VERSION
                        result.OccupationDuration = (gpsSetup.endTime - gpsSetup.startTime).TotalSeconds;
#endif
                    }
                }
            }

            return result;
        }

        protected void CreateGPSSurvey()
        {
            foreach (Survey survey in RawLandXml.Items.OfType<Survey>()
                .Where(survey => survey.Items?.Any() == true))
            {
                foreach (var gpsSetup in survey.Items.OfType<GPSSetup>())
                {
                    // Add throws on a duplicate setup id, so ids must be unique across all
                    // surveys.
#if OTHER_DOMAIN_VERSION
                    LandXmlGPSSetups.Add(gpsSetup.id, gpsSetup);
#endif
                }

                // Vectors are processed after every setup of the same survey has been registered.
                foreach (var gpsVector in survey.Items.OfType<GPSVector>())
                {
                    ProcessGPSVector(gpsVector);
                }
            }
        }

        protected Sprout.Dom.Gnss.GNSSInstrumentSetup GetGNSSInstrumentSetup(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                return null;
            }

            return GNSSInstrumentSetups.TryGetValue(uniqueId, out var gnssInstrumentSetup)
                ? gnssInstrumentSetup
                : null;
        }

        protected GNSSInstrumentSetupEntity GetGNSSInstrumentSetupEntity(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                return null;
            }

            return GNSSInstrumentSetupEntities.TryGetValue(uniqueId, out var gnssInstrumentSetupEntity)
                ? gnssInstrumentSetupEntity
                : null;
        }

        protected GPSSetup GetLandXmlGPSSetup(string id)
        {
            // TryGetValue throws on a null id, unlike the string lookups above, which return null
            // for empty ids.
#if OTHER_DOMAIN_VERSION
            if (LandXmlGPSSetups.TryGetValue(id, out var @base))
            {
                return @base;
            }
#endif

            return null;
        }
    }
}
