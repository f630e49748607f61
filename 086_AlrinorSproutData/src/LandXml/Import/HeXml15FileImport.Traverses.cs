using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using TPSReducedNumerics = Alrinor.Sprout.Geomatics.Tps.TPSReducedNumerics;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport
        : LandXml12FileImport
    {
        public HeXml15FileImport(Alrinor.Sprout.Data.LandXml.V12.LandXML rawLandXml, Stream stream, string inputFile)
            : base(rawLandXml, stream, inputFile)
        {
            rawHexagonLandXml = RawLandXml.Items.OfType<HexagonLandXML>().FirstOrDefault();
            FilePath = Uri.UnescapeDataString(inputFile);
#if OTHER_DOMAIN_VERSION // DataSource.Application, Resources (guarded above)
            DataSource.Application = Resources.ApplicationName;
#endif
            DataSource.Version = new VersionInfo { Major = 1, Minor = 5 };
        }

        /// <summary>
        /// Builds or extends the traverse setup for the occupied point and sets its backsight, or
        /// its foresight when a backsight is already set. Returns without change when the
        /// application is null, the backsight point is unknown, or no instrument setup can be
        /// found.
        /// </summary>
        private void ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            TPSInstrumentSetup tpsInstrumentSetup = null;
            ITPSTraverseSetup tpsTraverseSetup = null;
            ITPSMeasurement tpsTraverseAnchorMeasurement = null;

            if (tpsTraverseApplication == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(hexagonTraverseResults.OccupiedPointID))
            {
                TPSInstrumentSetups.TryGetValue(hexagonTraverseResults.OccupiedPointID, out tpsInstrumentSetup);
            }

            TPSReducedMeasurement tpsTraverseSetupMeasurement = null;
            List<IMeasurement> groupedTPSMeasurements;
            TechnicalPoint technicalPoint = null;
            ITPSMeasurement tpsInstrumentMeasurement = null;

            technicalPoint = GetTechnicalPoint(hexagonTraverseResults.BackSightPointId);
            if (technicalPoint == null)
            {
                return;
            }

            // The setup found by the occupied point ID wins. The setup that made the backsight
            // measurement is used only when the occupied point gave none.
#if OTHER_DOMAIN_VERSION // CS1503
            if (ReferencedMeasurements.TryGetValue(hexagonTraverseResults.BackSightPointId, out tpsInstrumentMeasurement)
                && tpsInstrumentSetup == null)
            {
                tpsInstrumentSetup = tpsInstrumentMeasurement.Source as TPSInstrumentSetup;
            }
#endif

            if (tpsInstrumentSetup == null)
            {
                return;
            }

            // Consecutive results from the same instrument setup share one traverse setup, so the
            // first result fills the backsight and the next fills the foresight.
            tpsTraverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            if (tpsTraverseSetup == null || !tpsTraverseSetup.InstrumentSetup.Equals(tpsInstrumentSetup))
            {
                var newTraverseSetup = new TPSTraverseSetup { InstrumentSetup = tpsInstrumentSetup };
                tpsTraverseApplication.TraverseSetups.Add(newTraverseSetup);
                tpsTraverseSetup = newTraverseSetup;
            }

            // With no sets of rounds the existing measurement is used as is.
            // tpsInstrumentMeasurement may still be null here, and then the anchor is null and the
            // slot stays empty.
            if (Convert.ToInt32(hexagonTraverseResults.TravNumberSets, CultureInfo.InvariantCulture) <= 0)
            {
                tpsTraverseAnchorMeasurement = tpsInstrumentMeasurement;
            }
            else
            {
                // A point that is already stored is copied, so the traverse station role and the
                // new data source are set on the copy and not on the stored point.
#if OTHER_DOMAIN_VERSION // TechnicalPoint.IsNew
                if (!technicalPoint.IsNew)
                {
                    technicalPoint = new TechnicalPoint(technicalPoint) { DataSource = DataSource };
                }
#endif

                tpsTraverseSetupMeasurement = new TPSReducedMeasurement
                {
                    Source = tpsInstrumentSetup,
                    DateTime = tpsInstrumentSetup.DateTime,
                    Target = new TPSTarget { TechnicalPoint = technicalPoint },
                    DataSource = DataSource
                };

#if OTHER_DOMAIN_VERSION // TechnicalPoint.Roles
                technicalPoint.Roles = PointRole.TraverseStation;
#endif

                // The mean measurement takes the place of the raw one. The raw entry is set to
                // null in Measurements instead of being removed, so the indexes of the other
                // entries do not shift.
                if (tpsInstrumentMeasurement != null)
                {
                    tpsTraverseSetupMeasurement.Target = tpsInstrumentMeasurement.Target;
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.Quality, TPSReducedMeasurement.Quality
                    tpsTraverseSetupMeasurement.Quality = tpsInstrumentMeasurement.Quality;
#endif
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.Face, TPSReducedMeasurement.Face
                    tpsTraverseSetupMeasurement.Face = tpsInstrumentMeasurement.Face;
#endif

                    for (var i = 0; i < Measurements.Count; i++)
                    {
#if OTHER_DOMAIN_VERSION // CS0021
                        if (tpsInstrumentMeasurement != Measurements[i])
                        {
                            continue;
                        }
#endif

#if OTHER_DOMAIN_VERSION // CS0021
                        Measurements[i] = null;
#endif
                        break;
                    }
                }

                // The mean horizontal direction is preferred. The mean azimuth is used only when
                // it is missing, and it is turned into a direction by subtracting the setup
                // orientation.
                if (hexagonTraverseResults.TravAllSetsMeanHzSpecified)
                {
                    tpsTraverseSetupMeasurement.HorizontalAngle
                        = hexagonTraverseResults.TravAllSetsMeanHz.ToAngle(AngularUnit);
                }
                else if (hexagonTraverseResults.TravAllSetsMeanAzimuthSpecified)
                {
#if OTHER_DOMAIN_VERSION // TPSInstrumentSetup.Orientation
                    tpsTraverseSetupMeasurement.HorizontalAngle
                        = (hexagonTraverseResults.TravAllSetsMeanAzimuth - tpsInstrumentSetup.Orientation).ToAngle(AngularUnit);
#endif
                }

                if (hexagonTraverseResults.TravAllSetsMeanVSpecified)
                {
                    tpsTraverseSetupMeasurement.VerticalAngle
                        = hexagonTraverseResults.TravAllSetsMeanV.ToAngle(AngularUnit);
                }

                if (hexagonTraverseResults.TravAllSetsMeanDistSpecified)
                {
                    tpsTraverseSetupMeasurement.SlopeDistance
                        = hexagonTraverseResults.TravAllSetsMeanDist.ToDistance(LinearUnit);
                }

                if (hexagonTraverseResults.TravHzStdDevSpecified)
                {
                    tpsTraverseSetupMeasurement.SdHorizontalAngle
                        = hexagonTraverseResults.TravHzStdDev.ToAngle(AngularUnit);
                }

                if (hexagonTraverseResults.TravVStdDevSpecified)
                {
                    tpsTraverseSetupMeasurement.SdVerticalAngle
                        = hexagonTraverseResults.TravVStdDev.ToAngle(AngularUnit);
                }

                if (hexagonTraverseResults.TravDistStdDevSpecified)
                {
                    tpsTraverseSetupMeasurement.SdSlopeDistance
                        = hexagonTraverseResults.TravDistStdDev.ToDistance(LinearUnit);
                }

                // The raw observations from this setup are kept under the mean measurement,
                // without the one it replaces.
                if (groupedMeasurements.TryGetValue(tpsInstrumentSetup, out groupedTPSMeasurements)
                    && groupedTPSMeasurements.Any())
                {
                    tpsTraverseSetupMeasurement.Measurements.AddRange(
                        groupedTPSMeasurements.Where(m => m != tpsInstrumentMeasurement));
                }

                tpsTraverseAnchorMeasurement = tpsTraverseSetupMeasurement;
            }

            if (tpsTraverseSetup.Backsight == null)
            {
                tpsTraverseSetup.Backsight = tpsTraverseAnchorMeasurement;
            }
            else
            {
                tpsTraverseSetup.Foresight = tpsTraverseAnchorMeasurement;
            }
        }

        /// <summary>
        /// Copies only the closure values that are present in the file. Fields of traverseResult
        /// that have no value in the file keep what they held.
        /// </summary>
        private void ProcessUnadjustedTraverse(
            HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults,
            ITPSTraverseResult traverseResult)
        {
            if (hexagonTraverseResults.TravUnadjustDircErrorSpecified)
            {
                traverseResult.DirectionOfError
                    = hexagonTraverseResults.TravUnadjustDircError.ToAngle(AngularUnit);
            }

            if (hexagonTraverseResults.TravUnadjustDistErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.DistanceOfError
                traverseResult.DistanceOfError
                    = hexagonTraverseResults.TravUnadjustDistError.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustNorthErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.NorthingError
                traverseResult.NorthingError
                    = hexagonTraverseResults.TravUnadjustNorthError.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustEastErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.EastingError
                traverseResult.EastingError
                    = hexagonTraverseResults.TravUnadjustEastError.ToDistance(LinearUnit);
#endif
            }

            double travUnadjustRatio;
            // The ratio and the description are written as divisions, so they are parsed to a
            // number. Values that do not parse are skipped.
            if (TryParseDivision(hexagonTraverseResults.TravUnadjustRatio, out travUnadjustRatio))
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ErrorRatio
                traverseResult.ErrorRatio = travUnadjustRatio;
#endif
            }

            double travUnadjustDescription;
            if (TryParseDivision(hexagonTraverseResults.TravUnadjustDescription, out travUnadjustDescription))
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ErrorDescription
                traverseResult.ErrorDescription = travUnadjustDescription;
#endif
            }

            if (hexagonTraverseResults.TravUnadjustAzimuthErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AzimuthError
                traverseResult.AzimuthError
                    = hexagonTraverseResults.TravUnadjustAzimuthError.ToAngle(AngularUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustClosureStationSpecified)
            {
                // The closure station is a distance along the traverse. It is converted with the
                // height unit and not the linear unit.
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ClosureRadialStation
                traverseResult.ClosureRadialStation
                    = hexagonTraverseResults.TravUnadjustClosureStation.ToDistance(HeightUnit);
#endif
            }
        }

        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            // Measurements are stored before the traverse applications, which refer to them.
            PutTPSMeasurements(unit);
            PutTPSTraverseApplications(unit);
        }

        /// <summary>
        /// Fills empty backsight and foresight slots from the measurements grouped by each setup's
        /// instrument setup. The first setup gets no backsight and the last gets no foresight.
        /// </summary>
        private void VerifyAndFillGaps(ITPSTraverseApplication traverseApplication)
        {
            ITPSTraverseSetup previousTPSTraverseSetup;
            ITPSTraverseSetup nextTPSTraverseSetup;
            ITPSTraverseSetup traverseSetup;

            if (traverseApplication == null || !traverseApplication.TraverseSetups.Any())
            {
                return;
            }

            for (var i = 0; i < traverseApplication.TraverseSetups.Count; i++)
            {
                traverseSetup = traverseApplication.TraverseSetups[i];
                List<IMeasurement> measurements;
                IEnumerable<IMeasurement> previousMeasurements;
                IEnumerable<IMeasurement> nextMeasurements;

                previousTPSTraverseSetup = i > 0 ? traverseApplication.TraverseSetups[i - 1] : null;
                nextTPSTraverseSetup = i < traverseApplication.TraverseSetups.Count - 1 ? traverseApplication.TraverseSetups[i + 1] : null;

                if (traverseSetup.Backsight == null
                    && previousTPSTraverseSetup != null
                    && groupedMeasurements.TryGetValue(traverseSetup.InstrumentSetup, out measurements)
                    && measurements.Any())
                {
                    // A single measurement is taken as the link even if its target is not the
                    // neighbouring station.
                    if (measurements.Count <= 1)
                    {
                        traverseSetup.Backsight = measurements.FirstOrDefault() as ITPSMeasurement;
                    }
                    else
                    {
                        // With several measurements, only those aimed at the previous station's
                        // point are reduced to one. Points are compared by reference.
                        previousMeasurements = measurements.Where(
                            m => m.Target != null
                                 && m.Target.TechnicalPoint == previousTPSTraverseSetup.InstrumentSetup.TechnicalPoint);

                        traverseSetup.Backsight
                            = (ITPSMeasurement)TPSReducedNumerics.ReduceMeasurements(previousMeasurements.ToList());
                    }
                }

                if (traverseSetup.Foresight == null
                    && nextTPSTraverseSetup != null
                    && groupedMeasurements.TryGetValue(traverseSetup.InstrumentSetup, out measurements)
                    && measurements.Any())
                {
                    // This uses the same rule as the backsight, but aims at the next station's
                    // point.
                    if (measurements.Count > 1)
                    {
                        nextMeasurements = measurements.Where(
                            m => m.Target != null
                                 && m.Target.TechnicalPoint == nextTPSTraverseSetup.InstrumentSetup.TechnicalPoint);

                        traverseSetup.Foresight
                            = (ITPSMeasurement)TPSReducedNumerics.ReduceMeasurements(nextMeasurements.ToList());
                    }
                    else
                    {
                        traverseSetup.Foresight = measurements.FirstOrDefault() as ITPSMeasurement;
                    }
                }
            }
        }
    }
}
