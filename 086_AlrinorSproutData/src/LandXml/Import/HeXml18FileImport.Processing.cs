using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// The HeXML style LandXML 1.2 file import class
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults, ITPSSetupApplication tpsSetupApplication)
        {
            // The standard deviation is kept as text in the file, so it is parsed with the
            // invariant culture; a value like "0.0012" must not be read with a comma-decimal
            // locale.
            if (hexagonHeightTransferResults.HeightResults?.stdDevHgt != null)
            {
                tpsSetupApplication.SdHeight = double.Parse(hexagonHeightTransferResults.HeightResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
            }

            if (hexagonHeightTransferResults.BacksightResults == null)
            {
                return;
            }

            for (int i = 0; i < hexagonHeightTransferResults.BacksightResults.Length; i++)
            {
                BacksightResultsType hexagonHeightTransferResult = hexagonHeightTransferResults.BacksightResults[i];

                string reflectorName = hexagonHeightTransferResult.reflectorName;

                // Results are matched to setup observations through the reflector's technical
                // point. Results whose reflector is unknown, or with no observation using that
                // point, are skipped rather than created.
                TechnicalPoint sourceTechnicalPoint = GetTechnicalPoint(reflectorName);

                if (sourceTechnicalPoint is null)
                {
                    continue;
                }

                // Only the first observation sharing the technical point receives the result; if
                // two results name the same reflector, the later one overwrites the earlier.
#if OTHER_DOMAIN_VERSION
                ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(x => x.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation is null)
                {
                    continue;
                }
#endif

#if OTHER_DOMAIN_VERSION
                ProcessTPSSetupObservation(tpsSetupObservation, hexagonHeightTransferResult);
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightsResults, ITPSSetupApplication tpsSetupApplication)
        {
            if (hexagonMultipleBacksightsResults.totalErrorSourceDirectionSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.AngularErrorSourceDirection = hexagonMultipleBacksightsResults.totalErrorSourceDirection;
#endif

                // Fixed orientation is honoured only when an error source direction is specified.
                // The option is OR-ed in, so flags already set on the application are preserved.
                if (hexagonMultipleBacksightsResults.fixedOrientation)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.SetCalculationOptions(tpsSetupApplication.GetCalculationOptions() | SetupCalculationOptions.SetStationToFixedOrientation);
#endif
                }
            }

            // Height transfer and the horizontal-direction deviation are exclusive. When height
            // transfer is used, SdHorizontalAngle is left untouched even if deltaHzDist is
            // present.
            if (hexagonMultipleBacksightsResults.useHgtTransfer && hexagonMultipleBacksightsResults.HeightResults != null)
            {
                if (hexagonMultipleBacksightsResults.HeightResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(hexagonMultipleBacksightsResults.HeightResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(LinearUnit);
                }
            }
            else if (hexagonMultipleBacksightsResults.deltaHzDist != null)
            {
                // deltaHzDist is written into an angular deviation here and converted with the
                // angular unit, unlike the linear use of the same name in backsight results.
                tpsSetupApplication.SdHorizontalAngle = hexagonMultipleBacksightsResults.deltaHzDist.ToDouble(CultureInfo.InvariantCulture).ToAngle(AngularUnit);
            }

            if (hexagonMultipleBacksightsResults.BacksightResults == null)
            {
                return;
            }

            for (int i = 0; i < hexagonMultipleBacksightsResults.BacksightResults.Length; i++)
            {
                BacksightResultsType hexagonMultipleBacksightsResult = hexagonMultipleBacksightsResults.BacksightResults[i];

                string reflectorName = hexagonMultipleBacksightsResult.reflectorName;

                TechnicalPoint sourceTechnicalPoint = GetTechnicalPoint(reflectorName);

                if (sourceTechnicalPoint is null)
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION
                ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(x => x.TechnicalPoint == sourceTechnicalPoint);
#endif

#if OTHER_DOMAIN_VERSION
                if (tpsSetupObservation is null)
                {
                    continue;
                }
#endif

#if OTHER_DOMAIN_VERSION
                ProcessTPSSetupObservation(tpsSetupObservation, hexagonMultipleBacksightsResult);
#endif
            }
        }

        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResults, ITPSSetupApplication tpsSetupApplication)
        {
            // A known backsight setup is treated as having a single observation, so the result
            // goes to the first one. A setup with no observations is left unchanged.
            ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault();

            if (tpsSetupObservation is null)
            {
                return;
            }

            ProcessTPSSetupObservation(tpsSetupObservation, hexagonKnownBacksightResults);
        }

        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonKnownBacksightResult)
        {
            // Horizontal distance and height are always written here, while slope distance is
            // written only when flagged as specified.
            tpsSetupObservation.DeltaHorizontalDistance = hexagonKnownBacksightResult.deltaHzDist.ToDistance(LinearUnit);

            tpsSetupObservation.DeltaHeight = hexagonKnownBacksightResult.deltaHgt.ToDistance(HeightUnit);

            if (hexagonKnownBacksightResult.deltaSlopeDistSpecified)
            {
                tpsSetupObservation.DeltaSlopeDistance = hexagonKnownBacksightResult.deltaSlopeDist.ToDistance(LinearUnit);
            }
        }

        /// <summary>
        /// Only fields flagged as specified overwrite existing values, so missing deltas keep what
        /// the observation already holds.
        /// </summary>
        private void ProcessTPSSetupObservation(ITPSSetupObservation tpsSetupObservation, BacksightResultsType hexagonBacksightResult)
        {
            if (hexagonBacksightResult.deltaHzDistSpecified)
            {
                tpsSetupObservation.DeltaHorizontalDistance = hexagonBacksightResult.deltaHzDist.ToDistance(LinearUnit);
            }

            if (hexagonBacksightResult.deltaHgtSpecified)
            {
                tpsSetupObservation.DeltaHeight = hexagonBacksightResult.deltaHgt.ToDistance(HeightUnit);
            }

            if (hexagonBacksightResult.deltaHzSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupObservation.DeltaHz = hexagonBacksightResult.deltaHz.ToAngle(AngularUnit);
#endif
            }

            if (hexagonBacksightResult.deltaSlopeDistSpecified)
            {
                tpsSetupObservation.DeltaSlopeDistance = hexagonBacksightResult.deltaSlopeDist.ToDistance(LinearUnit);
            }

            // The error direction is always assigned, with no specified check, unlike the deltas
            // above.
#if OTHER_DOMAIN_VERSION
            tpsSetupObservation.ErrorDirection = hexagonBacksightResult.totalErrorSourceDirection.ToDouble();
#endif

            string reflectorName = hexagonBacksightResult.reflectorName;

            TechnicalPoint technicalPoint = GetTechnicalPoint(reflectorName);

            // An unknown reflector name keeps the observation's current technical point instead of
            // clearing it.
            if (technicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupObservation.TechnicalPoint = technicalPoint;
#endif
            }
        }

        private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // NaN marks "height not given" so the comparison below can skip it; a real height of
            // zero still counts as given.
            const double DEFAULT_TARGET_HEIGHT = double.NaN;

            double targetHeight;
            string reflectorName;

            // Ensures Reflector is non-null before its Height and Name are compared below.
            if (target.Reflector is null)
            {
                target.Reflector = new TPSReflector();
            }

            if (hexagonRawObservation.rodHtSpecified)
            {
                targetHeight = hexagonRawObservation.rodHt.ToDistance(LinearUnit);
            }
            else
            {
                targetHeight = DEFAULT_TARGET_HEIGHT;
            }

            // An empty name means "no name given". A named reflector in the file takes priority
            // over the reflectorless EDM type.
            reflectorName = string.Empty;

            if (!string.IsNullOrEmpty(hexagonRawObservation.reflectorName))
            {
                reflectorName = hexagonRawObservation.reflectorName;
            }
            else if (hexagonRawObservation.EDMTypeSpecified && hexagonRawObservation.EDMType == EDMType.reflectorless)
            {
                reflectorName = TPSReflector.Reflectorless.ToString();
            }

            // Swap the reflector only when the file gives a real height differing from the current
            // one, or a non-empty name differing from the current one. With no rodHt and no name,
            // the existing reflector is kept unchanged.
#if OTHER_DOMAIN_VERSION
            if ((!double.IsNaN(targetHeight) && target.Reflector.Height != targetHeight)
                || (!string.IsNullOrEmpty(reflectorName) && target.Reflector.Name != reflectorName))
            {
                // The looked-up reflector may carry NaN as its height when the file gave a name
                // but no rod height.
                target.Reflector = GetOrCreateTPSReflector(reflectorName, targetHeight);
            }
#endif
        }
    }
}
