using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using AutoMapper;

    using Alrinor.Sprout.Data.LandXml.HeXml;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Workspace;

    using HeightResultsType_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightResultsType;
    using HexagonLandXMLApplicationResultsApplicationTraverse_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationTraverse;
    using HexagonLandXMLSurveyInstrumentSetupTPSSetupResult_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult;
    using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
    using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
    using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
    using OrientationResultsType_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.OrientationResultsType;
    using ResectionType_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.ResectionType;
    using StationResultsType_SESSIAN = Alrinor.Sprout.Data.LandXml.HeXml.V17.StationResultsType;

    /// <summary>
    /// The LandXml file export.
    /// </summary>
    /// <remarks>
    /// Version Control Information: <code>$Id: $</code>.
    /// </remarks>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        #region Methods

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults_SESSIAN CreateHexagonTPSSetupMultipleBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {
            var multipleBacksightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults_SESSIAN();
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.InstrumentSetupPoint stands in no part
            var stationPoint = tpsSetupApplication.InstrumentSetupPoint as IPosition;
#endif
            var results = tpsSetupApplication.SetupObservations;
            // No observations means no result at all, which matches the resection builder.
            if (results.Any())
            {
                // Scale...
                if (!double.IsNaN(tpsSetupApplication.Scale))
                {
                    multipleBacksightResults.scaleSpecified = true;
                    multipleBacksightResults.scale = tpsSetupApplication.Scale;
                    // The flag test needs all bits of UseScale to be set, not just one of them.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SetupOptions stands in no part
                    multipleBacksightResults.scaleUsed = (tpsSetupApplication.SetupOptions & TPSSetupOptions.UseScale) == TPSSetupOptions.UseScale;
#endif
                }

                // Station Result...
                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    multipleBacksightResults.heightUsed = true;
                    multipleBacksightResults.StationResults = new HeightResultsType_SESSIAN
                    {
                        Height =
                            tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit)
                                .ToString(CultureInfo.InvariantCulture),
#if OTHER_DOMAIN_VERSION // needs stationPoint (guarded above)
                        Item = stationPoint == null || !stationPoint.HasZ() ? null : stationPoint.Z.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture)
#endif
                    };
                }

                multipleBacksightResults.OrientationResults = new OrientationResultsType_SESSIAN
                    {
                        Orientation =
                            double.IsNaN(tpsSetupApplication.SdHorizontalAngle) ? 0.0 : tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit)
                    };

                // Null measurements are skipped, matching the resection backsight list.
                multipleBacksightResults.BacksightResults = results.Where(o => o.Measurement != null).Select(CreateBacksightResultsType).ToArray();
                return multipleBacksightResults;
            }

            return null;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults_SESSIAN CreateHexagonTPSSetupResectionResults(ITPSSetupApplication tpsSetupApplication)
        {
            var results = tpsSetupApplication.SetupObservations;
            // With no observations there is nothing to report, so the caller stores a null item.
            if (!results.Any())
            {
                return null;
            }

            var result = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults_SESSIAN();

            // Scale...
            if (!double.IsNaN(tpsSetupApplication.Scale))
            {
                // The scale and the flag that says it is present are set together; if scale is
                // NaN, both stay at their defaults.
                result.calcScaleSpecified = true;
                result.calcScale = tpsSetupApplication.Scale;
                // The scale is reported even when it was not applied; scaleUsed tells a reader
                // which case holds.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SetupOptions stands in no part
                result.scaleUsed = (tpsSetupApplication.SetupOptions & TPSSetupOptions.UseScale) == TPSSetupOptions.UseScale;
#endif
            }

#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.InstrumentSetupPoint stands in no part
            var stationPoint = tpsSetupApplication.InstrumentSetupPoint as IPosition;
#endif

            // Height results are always written; a missing height deviation becomes an empty
            // string instead of leaving the element out.
            result.HeightResults = new HeightResultsType_SESSIAN
                {
                    Height = double.IsNaN(tpsSetupApplication.SdHeight) ? string.Empty : tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture),
#if OTHER_DOMAIN_VERSION // needs stationPoint (guarded above)
                    Item = stationPoint != null && stationPoint.HasZ() ? stationPoint.Z.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture) : null
#endif
                };

            // A missing orientation deviation is written as zero, so zero does not mean the
            // orientation was measured exactly.
            result.OrientationResults = new OrientationResultsType_SESSIAN
                {
                    Orientation = double.IsNaN(tpsSetupApplication.SdHorizontalAngle) ? 0.0 : tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit)
                };

            // Observations without a measurement are dropped, so the result may hold fewer
            // backsight entries than there are observations, or none.
            result.BacksightResults = results.Where(o => o.Measurement != null).Select(CreateBacksightResultsType).ToArray();

            // Station Result...
            if ((!double.IsNaN(tpsSetupApplication.SdNorthing) && !double.IsNaN(tpsSetupApplication.SdEasting)) || !double.IsNaN(tpsSetupApplication.SdHeight))
            {
                result.StationResults = new StationResultsType_SESSIAN();

                if (!double.IsNaN(tpsSetupApplication.SdNorthing))
                {
                    result.StationResults.SDnorthing = tpsSetupApplication.SdNorthing.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupApplication.SdEasting))
                {
                    result.StationResults.SDeasting = tpsSetupApplication.SdEasting.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    result.StationResults.SDheight = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
            }

#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ResectionMethod stands in no part
            result.resectionType = ToResectionType(tpsSetupApplication.ResectionMethod);
#endif

            // Helmert overrides the type mapped from the resection method, because the setup
            // method has the final say.
            if (tpsSetupApplication.SetupMethod == TPSSetupMethod.ResectionHelmert)
            {
                result.resectionType = ResectionType_SESSIAN.Helmert;
                result.helmertHgtMethodSpecified = true;
                result.helmertHgtMethod = ToHelmertHeightMethod(tpsSetupApplication.FreeStationHeightWeightingKind);
            }

            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult_SESSIAN CreateHexagonTPSSetupResult(string key, ITPSSetupApplication tpsSetupApplication)
        {
            // A result without a unique ID cannot be referenced, so it is skipped with a warning.
            if (string.IsNullOrEmpty(key))
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "Application with empty key...: {0}", key);
                return null;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResult_SESSIAN tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult_SESSIAN
                {
                    uniqueID = key
                };

            var method = tpsSetupApplication.SetupMethod;
            switch (method)
            {
                // Set-azimuth setups have no result element of their own, so no setup result is
                // emitted for them.
                case TPSSetupMethod.SetAzimuth:
                    return null;

                case TPSSetupMethod.KnownBacksightPoint:
                    tpsSetupResult.Item = CreateHexagonTPSSetupKnownBacksightResults(tpsSetupApplication);
                    break;

                // All three resection kinds share one builder; that builder tells Helmert apart
                // from the others by the setup method.
                case TPSSetupMethod.Resection:
                case TPSSetupMethod.ResectionHelmert:
                case TPSSetupMethod.LocalResection:
                    tpsSetupResult.Item = CreateHexagonTPSSetupResectionResults(tpsSetupApplication);
                    break;

                case TPSSetupMethod.OrientationAndHeightTransfer:
                    tpsSetupResult.Item = CreateHexagonTPSSetupMultipleBacksightResults(tpsSetupApplication);
                    break;

                case TPSSetupMethod.HeightTransfer:
                    tpsSetupResult.Item = CreateHexagonTPSSetupHeightTransferResults(tpsSetupApplication);
                    break;

                default:
                    // Any method added later goes here and is dropped with a warning until a case
                    // maps it.
                    LandXmlFileExport.Logger.Warn("Unsupported setup method...: {0}", tpsSetupApplication);
                    return null;
            }

            return tpsSetupResult;
        }

        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse_SESSIAN> CreateHexagonTraverseApplicationResults(DataContext context)
        {
            var traverseApplications = new List<HexagonLandXMLApplicationResultsApplicationTraverse_SESSIAN>();

            // Each traverse application adds its records in turn, so the output follows the order
            // of the query cache.
            foreach (TPSTraverseApplication tpsTraverseApplication in QueryCache.TPSTraverseApplications)
            {
                traverseApplications.AddRange(CreateHexagonTraverseApplicationResults(tpsTraverseApplication, context));
            }

            return traverseApplications;
        }

        private IEnumerable<HexagonLandXMLApplicationResultsApplicationTraverse_SESSIAN> CreateHexagonTraverseApplicationResults(TPSTraverseApplication tpsTraverseApplication, DataContext context)
        {
            // No traverse application...
            if (tpsTraverseApplication == null || tpsTraverseApplication.TraverseSetups == null)
            {
                // Returns an empty sequence, so the calling loop's AddRange adds nothing for an
                // application without setups.
                return Enumerable.Empty<HexagonLandXMLApplicationResultsApplicationTraverse_SESSIAN>();
            }

            // Application Number...
            string applicationNumber = GetApplicationNumber(tpsTraverseApplication);

            // container...
            var traverses = new List<HexagonLandXMLApplicationResultsApplicationTraverse_SESSIAN>();

            // start backsight information...
            var traverseSetup = tpsTraverseApplication.TraverseSetups.FirstOrDefault();

            // These stay null or NaN when the first setup has no backsight or instrument setup,
            // and they are passed on as they are.
            string startPointKey = null;
            string startInstrumentPointKey = null;
            double startAzimuth = double.NaN;
            if (traverseSetup != null)
            {
                var backsight = traverseSetup.Backsight;
                if (backsight != null)
                {
                    var technicalPoint = backsight.TargetTechnicalPoint();
                    // The key is used whether or not the lookup succeeds, so it may be null.
                    TryGetCgPointReference(ref technicalPoint, out startPointKey);
                    startAzimuth = backsight.Azimuth();
                }

                var instrumentSetup = traverseSetup.InstrumentSetup;
                if (instrumentSetup != null)
                {
                    var technicalPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref technicalPoint, out startInstrumentPointKey);
                }
            }

            // end foresight information...
            string endPointKey = null;
            string endInstrumentPointKey = null;
            double endAzimuth = double.NaN;
            // With a single setup this is the same object as the first one, so start and end data
            // come from that one setup.
            var traverseSetup2 = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            if (traverseSetup2 != null)
            {
                var instrumentSetup = traverseSetup2.InstrumentSetup;
                if (instrumentSetup != null)
                {
                    var technicalPoint = instrumentSetup.TechnicalPoint;
                    TryGetCgPointReference(ref technicalPoint, out endInstrumentPointKey);
                }

                var foresight = traverseSetup2.Foresight;
                if (foresight != null)
                {
                    var technicalPoint = foresight.TargetTechnicalPoint();
                    TryGetCgPointReference(ref technicalPoint, out endPointKey);
                    endAzimuth = foresight.Azimuth();
                }
            }

            // Only setups with a foresight emit records; a setup carrying just a backsight
            // produces nothing here.
            foreach (
                var traverseSubResult in
                    tpsTraverseApplication.TraverseSetups.Where(o => o.Foresight != null))
            {
                // The shared record carries the start and end keys and azimuths from the first and
                // last setups, so every leg of this traverse points to the same endpoints.
                var firstResult = CreateMeasurementTraverseResult(
                    tpsTraverseApplication,
                    applicationNumber,
                    startAzimuth,
                    endAzimuth,
                    endInstrumentPointKey,
                    traverseSubResult,
                    endPointKey,
                    startPointKey,
                    startInstrumentPointKey,
                    context);

                if (traverseSubResult.Backsight != null)
                {
                    // Backsight and foresight records are built from the shared record, and each
                    // setup adds them in backsight-then-foresight order.
                    var backsight = CreateMeasurementTraverseResult(traverseSubResult.Backsight, "Backsight TS", firstResult);
                    traverses.Add(backsight);
                }

                // Always true under the filter above; it keeps the foresight step parallel to the
                // backsight one.
                if (traverseSubResult.Foresight != null)
                {
                    var foresight = CreateMeasurementTraverseResult(traverseSubResult.Foresight, "Foresight TS", firstResult);
                    traverses.Add(foresight);
                }
            }

            return traverses;
        }

        #endregion Methods
    }
}
