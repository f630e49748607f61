using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using HX = Alrinor.Sprout.Data.LandXml.HeXml.V18;
using TPSTraverseToApplicationsType = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the application-level traverse element. Ids and azimuths are written only when
        /// present, so the matching optional attributes stay out of the XML when the source value
        /// is empty or invalid.
        /// </summary>
        private HX.HexagonLandXMLApplicationResultsApplicationTraverse
            CreateMeasurementTraverseResult(TPSTraverseApplication tpsTraverseApplication, string applicationId,
                double startAzimuth, double endAzimuth, string endStationId, ITPSTraverseSetup traverseSetup, string endAzimuthPointId,
                string startAzimuthPointId, string startStationId, DataContext context)
        {
            var application = context.ApplicationInformation ?? LandXmlFile.GetGenericApplicationInformation();

            var hexagonApplicationTraverse = new TPSTraverseToApplicationsType
                                                 {
#if OTHER_DOMAIN_VERSION
                                                     ApplicationInfoRefOfEarthModel =  application.ApplicationId,
#endif
                                                     ApplicationId = applicationId,
#if OTHER_DOMAIN_VERSION
                                                     ApplicationVersionNumber = application.VersionNumber,
                                                     ApplicationStartDateTime = tpsTraverseApplication.ApplicationStartTime,
                                                     ApplicationEndDateTime = tpsTraverseApplication.ApplicationEndTime,
                                                     NameOfProcessor = tpsTraverseApplication.User,
                                                     Computer = tpsTraverseApplication.ComputerName
#endif
                                                 };

            if (!string.IsNullOrEmpty(endAzimuthPointId))
            {
                hexagonApplicationTraverse.TravEndAzimuthPointID = endAzimuthPointId;
            }

            if (!string.IsNullOrEmpty(endStationId))
            {
                hexagonApplicationTraverse.TravEndPointRefere = endStationId;
            }

            if (!IsInvalidDouble(endAzimuth))
            {
                hexagonApplicationTraverse.TravEndAzimuth = ConvertToTargetUnit(endAzimuth, AngularUnit);
                hexagonApplicationTraverse.TravEndAzimuthSpecified = true;
            }

            if (!string.IsNullOrEmpty(startStationId))
            {
                hexagonApplicationTraverse.TravStartPointRefere = startStationId;
            }

            if (!string.IsNullOrEmpty(startAzimuthPointId))
            {
                hexagonApplicationTraverse.TravStartAzimuthPointID = startAzimuthPointId;
            }

            if (!IsInvalidDouble(startAzimuth))
            {
                hexagonApplicationTraverse.TravStartAzimuth = ConvertToTargetUnit(startAzimuth, AngularUnit);
                hexagonApplicationTraverse.TravStartAzimuthSpecified = true;
            }

            // The instrument reference is set only when the setup already has an id assigned, so
            // the instrument setups must be exported before this is called.
#if OTHER_DOMAIN_VERSION
            if (TpsSetupIds.TryGetValue(traverseSetup.InstrumentSetup, out string instrumentId))
            {
                hexagonApplicationTraverse.TravInstrumentRef = instrumentId;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!IsInvalidDouble(tpsTraverseApplication.ErrorOfClosure))
            {
                hexagonApplicationTraverse.TravClosedTotalDist = ConvertToTargetUnit(tpsTraverseApplication.ErrorOfClosure, LinearUnit);
                hexagonApplicationTraverse.TravClosedTotalDistSpecified = true;
            }
#endif

            var parameter = (ITPSTraverseParameter)tpsTraverseApplication.Parameter;
            if (parameter != null)
            {
                hexagonApplicationTraverse.TravVertAdjustMethod = parameter.HeightBalanceMethod.ToString();
                // Only Bowditch and Transit count as not adjusted; every other adjustment method
                // is flagged as adjusted.
#if OTHER_DOMAIN_VERSION
                hexagonApplicationTraverse.TravAdjust = parameter.Adjustment != TPSTraverseAdjustmentMethod.CompassRule &&
                                                        parameter.Adjustment !=
                                                        TPSTraverseAdjustmentMethod.TransitRule;
#endif
            }

            var tpsResult = (ITPSTraverseResult)tpsTraverseApplication.TraverseResult;
            if (tpsResult != null)
            {
                // The traverse is marked closed whenever a result exists, whatever the closure
                // error is.
                hexagonApplicationTraverse.TravClosedSpecified = true;
                hexagonApplicationTraverse.TravClosed = true;

                AddTraverseResult(tpsResult, parameter, hexagonApplicationTraverse);
            }

            return hexagonApplicationTraverse;
        }

        /// <summary>
        /// Builds the per-measurement traverse element by cloning the application-level element, so
        /// every measurement row carries the shared application, station and azimuth fields, with
        /// its own observation values laid on top.
        /// </summary>
        private HX.HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(
            ITPSMeasurement measurement, string traversePointRole, HX.HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            // The clone keeps the shared application element unchanged when measurement fields are
            // set, so one application result can serve many measurements.
            var hexagonApplicationMeasurement = hexagonApplicationTraverseResult.Clone();

            hexagonApplicationMeasurement.TravTarget = traversePointRole;

#if OTHER_DOMAIN_VERSION
            ITechnicalPoint technicalPoint = measurement.TargetPoint;
#endif
            // The target's referenced station name replaces the cloned end azimuth point, so each
            // row names its own target rather than the traverse's end azimuth point.
#if OTHER_DOMAIN_VERSION
            if (technicalPoint != null && TryGetCgPointReference(ref technicalPoint, out var referredStationName))
            {
                hexagonApplicationMeasurement.TravEndAzimuthPointID = referredStationName;
            }
#endif

            if (!IsInvalidDouble(measurement.HorizontalAngle))
            {
                hexagonApplicationMeasurement.TravAllSetsMeanHzSpecified = true;
                hexagonApplicationMeasurement.TravAllSetsMeanHz = ConvertToTargetUnit(measurement.HorizontalAngle, AngularUnit);
            }

            var azimuth = measurement.Azimuth;

#if OTHER_DOMAIN_VERSION
            if (!IsInvalidDouble(azimuth))
            {
                hexagonApplicationMeasurement.TravAllSetsMeanAzimuthSpecified = true;
                hexagonApplicationMeasurement.TravAllSetsMeanAzimuth = ConvertToTargetUnit(azimuth, AngularUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            var vertical = measurement.ZenithAngle;
#endif

#if OTHER_DOMAIN_VERSION
            if (!IsInvalidDouble(vertical))
            {
                hexagonApplicationMeasurement.TravVSpecified = true;
                hexagonApplicationMeasurement.TravV = vertical.ToAngleInUnit(AngularUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!IsInvalidDouble(measurement.SpatialDistance))
            {
                hexagonApplicationMeasurement.TravSlopeDistSpecified = true;
                hexagonApplicationMeasurement.TravSlopeDist = measurement.SpatialDistance.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (measurement is TPSReducedMeasurement reducedMeasurement)
            {
                if (!IsInvalidDouble(reducedMeasurement.SdHorizontalAngle))
                {
                    hexagonApplicationMeasurement.TravHzArcStdDevSpecified = true;
                    hexagonApplicationMeasurement.TravHzArcStdDev = ConvertToTargetUnit(reducedMeasurement.SdHorizontalAngle, AngularUnit);
                }

                if (!IsInvalidDouble(reducedMeasurement.SdVerticalAngle))
                {
                    hexagonApplicationMeasurement.TravVStdDevSpecified = true;
                    hexagonApplicationMeasurement.TravVStdDev = ConvertToTargetUnit(reducedMeasurement.SdVerticalAngle, AngularUnit);
                }

#if OTHER_DOMAIN_VERSION
                if (!IsInvalidDouble(reducedMeasurement.SdSpatialDistance))
                {
                    hexagonApplicationMeasurement.TravSlopeDistStdDevSpecified = true;
                    hexagonApplicationMeasurement.TravSlopeDistStdDev =
                        ConvertToTargetUnit(reducedMeasurement.SdSpatialDistance, LinearUnit);
                }
#endif

                // The set count comes from the reduced measurement's underlying measurements and
                // is written with the invariant culture, so it does not depend on the machine
                // locale.
                hexagonApplicationMeasurement.TravMultiSetCount = reducedMeasurement.Measurements.Count
                    .ToString(ApplicationCultureProvider.InvariantCulture);
            }
            else
            {
                // A measurement that is not reduced gets an empty set count rather than a value
                // left over from the clone.
                hexagonApplicationMeasurement.TravMultiSetCount = "";
            }

            return hexagonApplicationMeasurement;
        }

        private Survey CreatmiviLor(string key, IDataSource dataSource, ITPSInstrumentInfo tpsInstrumentInfo,
            IList<TPSInstrumentSetup> tpsInstrumentSetups)
        {
            // The key is appended twice when the data source has a name: a source named "Job" with
            // key "3" gives "Job33". Without a name the default id is followed by the key once.
            var surveyHeaderName = GetSurveyHeaderName((!string.IsNullOrEmpty(dataSource?.Name)
                                                            ? dataSource.Name + key
                                                            : SurveyIdDefault) + key);
            var surveyId = SurveyIdDefault + key;

            var survey = new Survey
            {
                SurveyHeader = new SurveyHeader
                {
                    name = surveyHeaderName
                }
            };

            var hexagonXmlSurvey = new HX.HexagonLandXMLSurvey
            {
                name = surveyHeaderName
            };

#if OTHER_DOMAIN_VERSION
            if (TryGetSurveyHeaderComponents(dataSource, out var creator, out var description1,
                    out var description2))
            {
                hexagonXmlSurvey.Creator = creator;
                hexagonXmlSurvey.Description1 = description1;
                hexagonXmlSurvey.Description2 = description2;
            }
#endif


            var list = new List<TPSMeasurement>();
            foreach (var instrumentSetup in tpsInstrumentSetups)
            {
                // Virtual associated measurements are left out, so only real observations feed the
                // equipment description.
#if OTHER_DOMAIN_VERSION
                list.AddRange(QueryCache.SetupToMeasurement[instrumentSetup].OfType<TPSMeasurement>().Where(x => !x.IsVirtualAssociatedMeasurement));
#endif
            }

            survey.Equipment = CreateTpsEquipment(surveyId, list, tpsInstrumentInfo, hexagonXmlSurvey);
            var surveyItem = new List<object>();
            surveyItem.AddRange(CreateInstrumentSetups(surveyId, tpsInstrumentSetups, hexagonXmlSurvey));
            survey.Items = surveyItem.ToArray();

            // A calibration block is written only when at least one interior orientation, chip
            // window or camera calibration exists, and each survey then gets its own block under
            // its survey id.
            if (interiorOrientations.Any() || chipWindows.Any() || cameraCalibrations.Any())
            {
                var tpsCalibration = CreateTpsCalibration(surveyId);
                hexagonXmlSurvey.TPSCalibration = new[]
                {
                    tpsCalibration
                };
            }
           
            // Every survey built here is also kept in the shared survey list, so the extended
            // element goes out alongside the standard survey element.
            hexagonXmlSurveys.Add(hexagonXmlSurvey);

            return survey;
        }

        /// <summary>
        /// Setups are ordered by time before grouping, so each group, and so each survey, lists its
        /// setups chronologically. One survey is made for each pair of instrument configuration and
        /// data source.
        /// </summary>
        private IEnumerable<Survey> CreateTpsSurveys(ICatalogOperationUnit workUnit)
        {
            // Instrument configurations and data sources are matched by entity id, so separate
            // instances of the same entity fall into one group.
#if OTHER_DOMAIN_VERSION
            var instrumentSetupsGroupedByInstrumentConfiguration = DataContext.GetFiltered(workUnit.Get<TPSInstrumentSetup>())
                .OrderBy(x => x.SetupTime)
                .GroupBy(x => x.InstrumentInfo, EntityIdComparer<ITPSInstrumentInfo>.Instance);
#endif

            var surveys = new List<Survey>();
#if OTHER_DOMAIN_VERSION
            foreach (var instrumentSetupGroup in instrumentSetupsGroupedByInstrumentConfiguration)
            {
                foreach (var dataSourceGroupedInstrumentSetups in instrumentSetupGroup.GroupBy(x => x.DataSource, EntityIdComparer<IDataSource>.Instance))
                {
                    // The survey index rises across all groups, so each survey gets a distinct key
                    // for the whole export.
                    surveys.Add(CreatmiviLor(IndexSurvey++.ToString(CultureInfo.InvariantCulture),
                        dataSourceGroupedInstrumentSetups.Key, instrumentSetupGroup.Key,
                        dataSourceGroupedInstrumentSetups.ToList()));
                }
            }
#endif

            return surveys;
        }

        /// <summary>
        /// Writes level-line setups and staff corrections into a new extended survey named after
        /// the survey id.
        /// </summary>
        protected override void ProcessLevelLineApplications(string surveyId, string instrumentDetailsId,
            IDataSource dataSource, ILevelInstrumentInfo levelInstrumentInfo,
            IEnumerable<LevelLineApplication> levelLineApplications)
        {
            var hexagonXmlSurvey = new HX.HexagonLandXMLSurvey
            {
                name = surveyId
            };

#if OTHER_DOMAIN_VERSION
            if (TryGetSurveyHeaderComponents(dataSource, out var creator, out var description1,
                    out var description2))
            {
                hexagonXmlSurvey.Creator = creator;
                hexagonXmlSurvey.Description1 = description1;
                hexagonXmlSurvey.Description2 = description2;
            }
#endif

            var setups = new List<HX.HexagonLandXMLSurveyLevelSetups>();

            // The dictionary is keyed by object identity, so a staff correction shared by several
            // lines is written once.
            var corrections =
                new IdentityDictionary<ILevelStaffCorrection, HX.HexagonLandXMLSurveyLevelCorrection>();

            foreach (var levelLineApplication in levelLineApplications)
            {
                var hexagonSetup = CreateHexagonLevelSetups(instrumentDetailsId, levelLineApplication, corrections);

                if (hexagonSetup != null)
                {
                    setups.AddIfNotNull(hexagonSetup);
                    // The application results container is prepared before generic results are
                    // added to it.
                    CreateHexagonApplicationResults();

                    var hexagonGenericApplicationResult =
                        CreateHexagonGenericApplicationResult(levelLineApplication, hexagonSetup);
                    if (hexagonGenericApplicationResult != null)
                    {
                        // Generic results are copied into a list and back into an array so that
                        // results from earlier lines are kept.
                        var appResult = rawHexagonLandXml.ApplicationResults.ApplicationGeneric?.ToList() ??
                                        new List<HX.HexagonLandXMLApplicationResultsApplicationGeneric>();
                        appResult.Add(hexagonGenericApplicationResult);
                        rawHexagonLandXml.ApplicationResults.ApplicationGeneric = appResult.ToArray();
                    }
                }
            }

            // Empty setup and correction arrays are left unset, so the matching elements are left
            // out of the XML.
            if (setups.Count > 0)
            {
                hexagonXmlSurvey.LevelSetups = setups.ToArray();
            }

            if (corrections.Count > 0)
            {
                hexagonXmlSurvey.LevelCorrection = corrections.Values.ToArray();
            }

            hexagonXmlSurveys.Add(hexagonXmlSurvey);
        }
    }
}
