using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System.Xml;
using Alrinor.Sprout.Persistence.Contracts;
using DateTime = System.DateTime;
using System.IO.Compression;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Class that defines the export of a lax file to 15 version of Hexagon LandXML file.
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region Fields

        #endregion

        #region Private Methods

        #region Survey Area

        /// <summary>
        /// Generates the instrument setups and observation groups for the passed in TPS setups
        /// </summary>
        /// <param name="instrumentDetailsKey">The instrument details key.</param>
        /// <param name="tpsInstrumentSetups">The TPS instrument setups.</param>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        private IEnumerable<object> CreateInstrumentSetups(string instrumentDetailsKey, IEnumerable<TPSInstrumentSetup> tpsInstrumentSetups, object parent)
        {

            var surveyResult = parent as HexagonLandXMLSurvey;

            // A parent of another type is only logged. Setups are still built and returned, but
            // the Hexagon extension setups are not attached to any survey.
            if (surveyResult == null)
            {
#if OTHER_DOMAIN_VERSION // SproutEn (guarded above)
                Logger.Warn(CultureInfo.InvariantCulture, SproutEn.Unexpected_Parent_Type, parent);
#endif

            }
           
            var landXmlSetups = new List<object>();
            
            List<HexagonLandXMLSurveyInstrumentSetup> hexagonLandXmlInstrumentSetups = new List<HexagonLandXMLSurveyInstrumentSetup>();

            foreach (var tpsInstrumentSetup in tpsInstrumentSetups)
            {
                // Only Normal, Distance and FreeStation measurements are exported. They are sorted
                // by date so that target setups, the instrument setup and the observation group
                // all work from the same ordered list.
#if OTHER_DOMAIN_VERSION // MeasurementMode (guarded above), TPSMeasurement.MeasurementMode
                var measurements = QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<TPSMeasurement>()
                    .Where(m => m.MeasurementMode == MeasurementMode.Normal || m.MeasurementMode == MeasurementMode.Distance || m.MeasurementMode == MeasurementMode.FreeStation)
                    .OrderBy(m => m.MeasurementDate).ToList();
#endif

                // SetupId is advanced for every TPS setup, even when no LandXML setup is produced
                // for it. Ids can therefore have gaps. The same id is passed to the target setups
                // and to the instrument setup so they stay linked.
                var id = "S" + SetupId++;
#if OTHER_DOMAIN_VERSION // CS1503
                var targetsSetups = CreateTargetSetups(id, measurements);
#endif

                // A null result skips this TPS setup completely, including its observation group,
                // images, panoramas and scans.
#if OTHER_DOMAIN_VERSION // CS1503
                var landXmlSetup = CreateInstrumentSetup(id, instrumentDetailsKey, tpsInstrumentSetup, measurements, targetsSetups);
#endif

#if OTHER_DOMAIN_VERSION // landXmlSetup (guarded above), observationGroup (guarded above)
                if (landXmlSetup != null)
                {
                    landXmlSetups.Add(landXmlSetup);
                    // The observation group is keyed to the instrument setup id, so it must be
                    // created after that setup.
                    var observationGroup = CreateObservationGroup(landXmlSetup.id, instrumentDetailsKey, tpsInstrumentSetup, measurements, targetsSetups);
                    if (observationGroup != null)
                    {
                        landXmlSetups.Add(observationGroup);
                    }
                    // The extension setup is only built for a non-null TPS setup. The QueryCache
                    // lookups below are indexed by it.
                    if (tpsInstrumentSetup != null)
                    {

                        // The extension setup uses the same uniqueID as the LandXML instrument
                        // setup, which is how the two are matched in the file.
                        var hexagonLandXMLSurveyInstrumentSetup = new HexagonLandXMLSurveyInstrumentSetup() { uniqueID = landXmlSetup.id };
                        if (tpsInstrumentSetup.SetupApplication != null)
                        {


                            // The Specified flag must be set, or the serializer omits
                            // tpsSetupMethod even when it has a value.
                            hexagonLandXMLSurveyInstrumentSetup.tpsSetupMethodSpecified = true;
                            hexagonLandXMLSurveyInstrumentSetup.tpsSetupMethod = ToTpsSetupMethod(tpsInstrumentSetup.SetupApplication.SetupMethod);
                            hexagonLandXMLSurveyInstrumentSetup.TPSSetupResult = CreateHexagonTPSSetupResult(landXmlSetup.id, tpsInstrumentSetup.SetupApplication);
                        }
                        else
                        {
                            // With no setup application, no setup result is written.
                            hexagonLandXMLSurveyInstrumentSetup.TPSSetupResult = null;
                        }

                        // Measurements used by the setup application are gathered here so they can
                        // be written before the others and left out of the general list.
                        var setupMeasurements = new List<ITPSMeasurement>();
                        
                        if (tpsInstrumentSetup.SetupApplication != null && tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
                        {

                            setupMeasurements.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations.Where(m => m.Measurement != null).Select(m => m.Measurement));
                        }

                        // Contains uses reference equality unless the measurement type overrides
                        // it. A setup observation that is also a normal measurement then appears
                        // once in the raw observations, not twice.
                        var filteredMeasurements = measurements.Where(m => !setupMeasurements.Contains(m)).ToList();

                        var rawObservations = new List<HexagonLandXMLSurveyInstrumentSetupRawObservation>();
                        if (setupMeasurements.Any())
                        {
                            //These measurements were added to the list first because they needed to be output first
                            rawObservations.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations.Select(m => m.Measurement.ToHeXml15RawObservation()));
                        }
                        // The remaining measurements keep the date order established above.
                        rawObservations.AddRange(filteredMeasurements.Select(tpsMeasurement => tpsMeasurement.ToHeXml15RawObservation()));
                        hexagonLandXMLSurveyInstrumentSetup.RawObservation = rawObservations.ToArray();

                        var imageList = new List<HexagonLandXMLSurveyInstrumentSetupTPSImage>();
                        // Active images are left out here. Null results from GetOrCreateImage are
                        // dropped, so an image that cannot be created does not stop the export.
                        imageList.AddRange(QueryCache.SetupToImage[tpsInstrumentSetup].Where(image => !image.IsActiveImage).Select(GetOrCreateImage).WhereNotNull());

                        
                        var panoramaList = new List<HexagonLandXMLSurveyInstrumentSetupPanoramaImage>();
                        foreach (var panorama in QueryCache.SetupToPanorama[tpsInstrumentSetup])
                        {
                            if (panorama.Tiles != null)
                            {
                                // Panorama tiles go into the same image list as the setup's own
                                // images. Each panorama element is added only when it could be
                                // created.
                                imageList.AddRange(panorama.Tiles.Select(GetOrCreateImage).WhereNotNull());
                            }
                            panoramaList.AddIfNotNull(GetOrCreatePanorama(panorama));
                        }
                        // Arrays are left null when empty so that no empty elements are written.
                        if (imageList.Count > 0)
                        {
                            hexagonLandXMLSurveyInstrumentSetup.TPSImage = imageList.ToArray();
                        }
                        if (panoramaList.Count > 0)
                        {
                            hexagonLandXMLSurveyInstrumentSetup.PanoramaImage = panoramaList.ToArray();
                        }
                        var scans = QueryCache.SetupToScan[tpsInstrumentSetup];
                        if (scans.Any())
                        {
                            // Scans that CreateScan cannot convert are dropped.
                            hexagonLandXMLSurveyInstrumentSetup.Scan = scans.Select(CreateScan).WhereNotNull().ToArray();
                        }
                       hexagonLandXmlInstrumentSetups.Add(hexagonLandXMLSurveyInstrumentSetup);
                    }
                }
#endif
            }

            if (surveyResult != null && hexagonLandXmlInstrumentSetups.Any())
            {
                // This replaces any InstrumentSetup array already on the survey. It only happens
                // when at least one extension setup was built.
                surveyResult.InstrumentSetup = hexagonLandXmlInstrumentSetups.ToArray();                
            }

            return landXmlSetups;
        }


        #endregion
        #region Project Processing

        private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(
        TPSTraverseApplication tpsTraverseApplication, string applicationId, double startAzimuth, double endAzimuth, string endStationId,
        ITPSTraverseSetup traverseSetup, string endAzimuthPointId, string startAzimuthPointId, string startStationId, DataContext context)
        {
            HexagonLandXMLApplicationResultsApplicationTraverse hexagonLandXMLApplicationResultsApplicationTraverse = null;

            // Product name and version are taken from the application that created the traverse
#if OTHER_DOMAIN_VERSION // SproutKeys (guarded above), SproutXML (guarded above)
            var aiProductVersion = context[SproutKeys.SourceAIProductVersion] as ApplicationInformation ?? SproutXML.Instance.ApplicationInformation;
#endif

            // This is a direct cast, so a Parameter of another type throws here. A null Parameter
            // passes through and is checked below.
            var parameter = (ITPSTraverseParameter)tpsTraverseApplication.Parameter;

            var traverseResult = tpsTraverseApplication.Result;

            hexagonLandXMLApplicationResultsApplicationTraverse = new HexagonLandXMLApplicationResultsApplicationTraverse
            {
#if OTHER_DOMAIN_VERSION // aiProductVersion (guarded above)
                ApplicationName = aiProductVersion.ProductName
#endif
            };

            if (parameter != null)
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseParameter.ScaleFactor
                hexagonLandXMLApplicationResultsApplicationTraverse.AdjustPlanKnownScale = parameter.ScaleFactor.ToDoubleString();
#endif
            }

            hexagonLandXMLApplicationResultsApplicationTraverse.AppliID = applicationId;
#if OTHER_DOMAIN_VERSION // aiProductVersion (guarded above)
            hexagonLandXMLApplicationResultsApplicationTraverse.AppliVersion = aiProductVersion.Version;
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Start
            hexagonLandXMLApplicationResultsApplicationTraverse.ApplicationStartDateTime = tpsTraverseApplication.Start;
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.IsSetupForAntennaOnTop
            hexagonLandXMLApplicationResultsApplicationTraverse.TPSWHECapability = tpsTraverseApplication.IsSetupForAntennaOnTop;
#endif
            hexagonLandXMLApplicationResultsApplicationTraverse.TravID = tpsTraverseApplication.TraverseId;
            hexagonLandXMLApplicationResultsApplicationTraverse.TravDesc = tpsTraverseApplication.Description;
            // IncludeSlopeReduction has to be marked as specified to be serialized, including when
            // its value is false.
            hexagonLandXMLApplicationResultsApplicationTraverse.IncludeSlopeReductionSpecified = true;

#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.IsSlopeToAveragePlane
            hexagonLandXMLApplicationResultsApplicationTraverse.IncludeSlopeReduction = tpsTraverseApplication.IsSlopeToAveragePlane;
#endif
            if (!string.IsNullOrEmpty(startStationId))
            {
                hexagonLandXMLApplicationResultsApplicationTraverse.TravStartStationID = startStationId;
            }
            // When a start azimuth point is given, the azimuth comes from the result's inverse and
            // the startAzimuth argument is ignored. If there is no inverse, TravStartAzimuth stays
            // unset.
            if (!string.IsNullOrEmpty(startAzimuthPointId))
            {
                hexagonLandXMLApplicationResultsApplicationTraverse.TravStartAzimuthPointID = startAzimuthPointId;

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.StartAzimuthInverse
                if (tpsTraverseApplication.Result != null && tpsTraverseApplication.Result.StartAzimuthInverse != null)
                {
                    hexagonLandXMLApplicationResultsApplicationTraverse.TravStartAzimuth = tpsTraverseApplication.Result.StartAzimuthInverse.Angle.ToAngleInUnit(AngularUnit);
                }
#endif
            }
            else if (!startAzimuth.IsNaN())
            {
                hexagonLandXMLApplicationResultsApplicationTraverse.TravStartAzimuth = startAzimuth.ToAngleInUnit(AngularUnit);
            }

            // Station and end heights are converted to LinearUnit; angles are converted to
            // AngularUnit.
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.STHeight
            hexagonLandXMLApplicationResultsApplicationTraverse.TravStartHR = tpsTraverseApplication.STHeight.ToDistanceInUnit(LinearUnit);
#endif
            // The end azimuth follows the same rule as the start: the point inverse takes
            // precedence over the endAzimuth argument.
            if (!string.IsNullOrEmpty(endAzimuthPointId))
            {
                hexagonLandXMLApplicationResultsApplicationTraverse.TravEndAzimuthPointID = endAzimuthPointId;

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.EndAzimuthInverse
                if (tpsTraverseApplication.Result != null && tpsTraverseApplication.Result.EndAzimuthInverse != null)
                {
                    hexagonLandXMLApplicationResultsApplicationTraverse.TravEndAzimuth = tpsTraverseApplication.Result.EndAzimuthInverse.Angle.ToAngleInUnit(AngularUnit);
                }
#endif
            }
            else if (!endAzimuth.IsNaN())
            {
                hexagonLandXMLApplicationResultsApplicationTraverse.TravEndAzimuth = endAzimuth.ToAngleInUnit(AngularUnit);
            }
            if (!string.IsNullOrEmpty(endStationId))
            {
                hexagonLandXMLApplicationResultsApplicationTraverse.TravEndStationID = endStationId;
            }
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.EndHeight
            hexagonLandXMLApplicationResultsApplicationTraverse.TravEndHR = tpsTraverseApplication.EndHeight.ToDistanceInUnit(LinearUnit);
#endif

            bool areAngularAdjusted = false, areLinearAdjusted = false, areHeightsAdjusted = false;
            if (parameter != null)
            {
                // Both NotAdjusted and None count as no adjustment. Any other method marks angular
                // and linear values as adjusted.
                if (parameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.NotAdjusted && parameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.None)
                {
                    //The traverse adjustment: Compass / Bowditch / Transit, since these occur AFTER all inverses and after all leveling adjustments, must be calculated and set last!!!
                    areAngularAdjusted = areLinearAdjusted = true;
                    // Adjustments from level computations for height related TPS traverse
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.CountAdjustedHeights, TPSTraverseApplication.BaseStation
                    if (traverseResult != null && traverseResult.CountAdjustedHeights > 0 && traverseSetup != null && tpsTraverseApplication.BaseStation != null)
                    {
                        // Heights are only reported as adjusted when the result holds at least one
                        // adjusted height and both the traverse setup and the base station exist.
                        areHeightsAdjusted = true;
                    }
#endif
                }
                var heightBalanceAdjustmentMethod = parameter.HeightBalanceMethod;
                // NotSet is written as None, so the exported method always has a defined value.
#if OTHER_DOMAIN_VERSION // TPSTraverseHeightBalanceMethod (guarded above)
                if (heightBalanceAdjustmentMethod == TPSTraverseHeightBalanceMethod.NotSet)
                {
                    heightBalanceAdjustmentMethod = TPSTraverseHeightBalanceMethod.None;
                }
#endif
                // All adjustment flags are written only when a parameter exists. Without one they
                // stay at their defaults.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationTraverse.TravHRAdjustMethod, TPSTraverseBalanceMethod.ToHeightBalanceMethodType
                hexagonLandXMLApplicationResultsApplicationTraverse.TravHRAdjustMethod = heightBalanceAdjustmentMethod.ToHeightBalanceMethodType();
#endif
                hexagonLandXMLApplicationResultsApplicationTraverse.TravAdjustedAngular = areAngularAdjusted;
                hexagonLandXMLApplicationResultsApplicationTraverse.TravAdjustedLinear = areLinearAdjusted;
                hexagonLandXMLApplicationResultsApplicationTraverse.TravAdjustedHR = areHeightsAdjusted;
                // Deflection compensation is reported for both the HorizontalAngle and TotalAngle
                // correction methods.
#if OTHER_DOMAIN_VERSION // AngularCorrectionMethod (guarded above), ITPSTraverseParameter.DeflectionAngleCorrection
                hexagonLandXMLApplicationResultsApplicationTraverse.TravApplyDeflectionComp = (parameter.DeflectionAngleCorrection == AngularCorrectionMethod.HorizontalAngle || parameter.DeflectionAngleCorrection == AngularCorrectionMethod.TotalAngle);
#endif
            }

            if (traverseResult != null)
            {
                // Per-point results are added after the header and adjustment flags are complete.
                AddTraverseResult(traverseResult, parameter, hexagonLandXMLApplicationResultsApplicationTraverse);
            }

            return hexagonLandXMLApplicationResultsApplicationTraverse;
        }

        /// <summary>
        /// Create TPSMeasurement Traverse Result
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(
            ITPSMeasurement measurement, string traversePointRole, HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            // Each point works on a clone, so the shared traverse template passed in is never
            // modified and can be reused for every point.
            var traverse = hexagonApplicationTraverseResult.Clone();
            traverse.TravPointRole = traversePointRole;

            // This is a direct cast, so a CgPoint that is not an ITechnicalPoint throws.
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.CgPoint
            var technicalPoint = (ITechnicalPoint)measurement.CgPoint;
#endif
#if OTHER_DOMAIN_VERSION // technicalPoint (guarded above)
            if (technicalPoint != null)
            {
                // The point is passed by ref, so the lookup may replace the local reference.
                // TravPointID is only set when a reference id is found.
                if (TryGetCgPointReference(ref technicalPoint, out string refPointId))
                {
                    traverse.TravPointID = refPointId;
                }
            }
#endif

            // Each value is written only when it is not NaN, with its Specified flag set so the
            // serializer emits it.
            if (!measurement.VerticalAngle.IsNaN())
            {
                traverse.TravPointHaSpecified = true;
                traverse.TravPointHa = measurement.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            // The azimuth is calculated once and reused, so it is not computed twice for the check
            // and the assignment.
            var azimuth = measurement.Azimuth();
            if (!azimuth.IsNaN())
            {
                traverse.TravAllSetsMeanAzimuthSpecified = true;
                traverse.TravAllSetsMeanAzimuth = azimuth.ToAngleInUnit(AngularUnit);
            }

            if (!measurement.HorizontalAngle.IsNaN())
            {
                traverse.TravPointVAngSpecified = true;
                traverse.TravPointVAng = measurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }

            if (!measurement.SlopeDistance.IsNaN())
            {
                traverse.TravPointSDistSpecified = true;
                traverse.TravPointSDist = measurement.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            // Reduced measurements carry set statistics. The instrument height and standard
            // deviation are only written when they are not NaN.
            var reducedMeasurement = measurement as TPSReducedMeasurement;
            if (reducedMeasurement != null)
            {
#if OTHER_DOMAIN_VERSION // CS0119
                if (!reducedMeasurement.InstrumentHeight.IsNaN())
                {
                    traverse.TravSetHiObjectSpecified = true;
                    traverse.TravSetHiObject = reducedMeasurement.InstrumentHeight.ToDistanceInUnit(LinearUnit);
                }
#endif
                // The count is formatted with the invariant culture, so the output does not depend
                // on the machine locale.
                traverse.TravSetObjectHt = reducedMeasurement.Measurements.Count.ToString(GenericConverter.Instance.InvariantCulture);
                if (!reducedMeasurement.SdVerticalAngle.IsNaN())
                {
                    traverse.TravSetSdAngularSpecified = true;
                    traverse.TravSetSdAngular = reducedMeasurement.SdVerticalAngle.ToAngleInUnit(AngularUnit);
                }
            }
            else
            {
                // Since we are only exporting one round currently we need to specify the number as a 1
                traverse.TravNumberSets = 1.ToString(GenericConverter.Instance.InvariantCulture);
            }
            // Each call returns a new object, and the caller owns the clone.
            return traverse;
        }

        #endregion
        #endregion
    }
}
