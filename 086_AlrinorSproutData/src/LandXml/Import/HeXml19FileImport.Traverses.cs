using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using NLog;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// The file import for a HeXml V1.9 file.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        // TPS dictionaries

        #region Traverse Conversion Methods

        /// <summary>
        /// Create the TPS traverse stations.
        /// </summary>
        private void ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            if (tpsTraverseApplication == null)
                return;

            // Find the station name in the TPSInstruments collection
            TPSInstrumentSetup referencedSetup = null;
            if (!string.IsNullOrEmpty(hexagonTraverseResults.TravPointRef))
                TPSInstrumentSetups.TryGetValue(hexagonTraverseResults.TravPointRef, out referencedSetup);

            var technicalPoint = GetTechnicalPoint(hexagonTraverseResults.TravPointName);
            if (technicalPoint == null)
                return;

            // Without a station name, use the station of the referenced measurement
            ITPSMeasurement instrumentMeasurement;
            // A setup found by TravPointRef takes precedence; the referenced measurement's station
            // is used only when no setup was found by reference, but the measurement itself is
            // still kept for later use.
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.InstrumentSetup
            if (ReferencedMeasurements.TryGetValue(hexagonTraverseResults.TravPointID, out instrumentMeasurement) && referencedSetup == null)
                referencedSetup = instrumentMeasurement.InstrumentSetup as TPSInstrumentSetup;
#endif

            if (referencedSetup == null)
                return;

            // Get the last traverse setup, we'll use this as the referenced station
            var referencingTraverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();

            // Consecutive results from the same station share one traverse setup, so a new setup
            // is appended only when the station changes or the list is empty.
            if (referencingTraverseSetup == null || !referencingTraverseSetup.InstrumentSetup.Equals(referencedSetup))
            {
                TPSTraverseSetup traverseSetup = new TPSTraverseSetup()
                {
                    InstrumentSetup = referencedSetup
                };
                tpsTraverseApplication.TraverseSetups.Add(traverseSetup);
                referencingTraverseSetup = traverseSetup;
            }

            ITPSMeasurement referencedMeasurement;
            // With no averaged sets the raw instrument measurement is linked as is; it may be null
            // here, so the traverse setup can receive a null backsight or referenced setup.
            if (decimal.Compare(hexagonTraverseResults.TravNumberOfSets, decimal.Zero) <= 0)
            {
#if OTHER_DOMAIN_VERSION // instrumentMeasurement assigned in a guarded statement
                referencedMeasurement = instrumentMeasurement;
#endif
            }
            else
            {
                // A point that already exists is copied so that changing its role to Traverse
                // affects only the imported copy, not the stored point.
#if OTHER_DOMAIN_VERSION // TechnicalPoint.IsNew
                if (!technicalPoint.IsNew)
                {
                    technicalPoint = new TechnicalPoint(technicalPoint)
                    {
                        DataSource = DataSource
                    };
                }
#endif
                technicalPoint.PointRole = PointRole.Traverse;

                TPSReducedMeasurement reducedMeasurement = new TPSReducedMeasurement()
                {
#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.InstrumentSetup
                    InstrumentSetup = referencedSetup,
#endif
#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.InstrumentHeight
                    InstrumentHeight = referencedSetup.InstrumentHeight
#endif
                };
                ((MeasurementEntity)reducedMeasurement).Target = new TPSTarget()
                {
#if OTHER_DOMAIN_VERSION // TPSTarget.Point
                    Point = technicalPoint
#endif
                };
                reducedMeasurement.DataSource = DataSource;

                // The instrument measurement's target replaces the technical point target set
                // above, so the new technical point is used only when no instrument measurement
                // exists.
#if OTHER_DOMAIN_VERSION // instrumentMeasurement assigned in a guarded statement
                if (instrumentMeasurement != null)
                {
                    ((MeasurementEntity)reducedMeasurement).Target = instrumentMeasurement.Target;
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.TargetHeight, TPSReducedMeasurement.TargetHeight
                    reducedMeasurement.TargetHeight = instrumentMeasurement.TargetHeight;
#endif
                    ((MeasurementEntity)reducedMeasurement).DateTime = instrumentMeasurement.DateTime;

                    // Remove the instrument measurement from the measurements
                    for (int i = 0; i < Measurements.Count; i++)
                    {
                        // Reference equality finds this exact instance, not an equal-looking
                        // measurement, and only the first match is cleared.
#if OTHER_DOMAIN_VERSION // CS0021 Cannot apply indexing with [] to an expression of type 'ChunkedCollect
                        if (ReferenceEquals(instrumentMeasurement, Measurements[i]))
                        {
                            // The entry is set to null rather than removed so that indexes into
                            // Measurements stay valid; code reading Measurements later must skip
                            // null entries.
                            Measurements[i] = null;
                            break;
                        }
#endif
                    }
                }
#endif

                // The mean horizontal angle wins; when only a mean azimuth is given it is turned
                // into a horizontal angle by subtracting the setup orientation, e.g. azimuth 120
                // with orientation 30 gives 90.
                if (hexagonTraverseResults.TravAllSetsMeanHzSpecified)
                    ((TPSMeasurement)reducedMeasurement).HorizontalAngle = hexagonTraverseResults.TravAllSetsMeanHz.ToAngle(AngularUnit);
                else if (hexagonTraverseResults.TravAllSetsMeanAzimuthSpecified)
                    ((TPSMeasurement)reducedMeasurement).HorizontalAngle = (hexagonTraverseResults.TravAllSetsMeanAzimuth - referencedSetup.OrientationAzimuth).ToAngle(AngularUnit);

                if (hexagonTraverseResults.TravHzAngleStdDevSpecified)
                    reducedMeasurement.SdHorizontalAngle = hexagonTraverseResults.TravHzAngleStdDev.ToAngle(AngularUnit);

                if (hexagonTraverseResults.TravAllSetsMeanDistSpecified)
                    reducedMeasurement.SlopeDistance = hexagonTraverseResults.TravAllSetsMeanDist.ToDistance(LinearUnit);

                if (hexagonTraverseResults.TravAllSetsMeanVertSpecified)
                    reducedMeasurement.VerticalAngle = hexagonTraverseResults.TravAllSetsMeanVert.ToAngle(AngularUnit);

                if (hexagonTraverseResults.TravVertAngleStdDevSpecified)
                    reducedMeasurement.SdVerticalAngle = hexagonTraverseResults.TravVertAngleStdDev.ToAngle(AngularUnit);

                if (hexagonTraverseResults.TravDistStdDevSpecified)
                    reducedMeasurement.SdSlopeDistance = hexagonTraverseResults.TravDistStdDev.ToDistance(LinearUnit);

                // Process the measurements related to this "station"
                if (groupedMeasurements.TryGetValue(referencedSetup, out List<IMeasurement> gts) && gts.Any())
                {
                    // Only measurements that pass the validity check are attached to the reduced
                    // measurement; the others at this station are ignored.
#if OTHER_DOMAIN_VERSION // TPSReducedNumerics.IsValidTPSMeasurement
                    reducedMeasurement.Measurements.AddRange(gts.Where(m => Alrinor.Sprout.Geomatics.Tps.TPSReducedNumerics.IsValidTPSMeasurement(((ITPSMeasurement)m))));
#endif
                }

                referencedMeasurement = reducedMeasurement;
            }

            // The first result recorded on a traverse setup becomes its backsight and any later
            // one becomes the foresight, so the order of results decides the roles.
#if OTHER_DOMAIN_VERSION // ITPSTraverseSetup.ReferencedSetup
            if (referencingTraverseSetup.Backsight == null)
                referencingTraverseSetup.Backsight = referencedMeasurement;
            else
                referencingTraverseSetup.ReferencedSetup = referencedMeasurement;
#endif
        }

        /// <summary>
        /// Fills backsights and foresights that the results left empty, using the measurements
        /// grouped under each setup's instrument station.
        /// </summary>
        private void VerifyAndFillGaps(ITPSTraverseApplication traverseApplication)
        {
            if (traverseApplication == null || !traverseApplication.TraverseSetups.Any())
            {
                return;
            }

            List<IMeasurement> setupMeasurements;
            IEnumerable<IMeasurement> validMeasurements;

            ITPSTraverseSetup referenceSetup;

            for (int i = 0; i < traverseApplication.TraverseSetups.Count; i++)
            {
                // The first setup has no previous setup and the last has no next, so the first
                // never gets a filled backsight and the last never gets a filled foresight.
                ITPSTraverseSetup previousTPSTraverseSetup = i > 0 ? traverseApplication.TraverseSetups[i - 1] : null;
                ITPSTraverseSetup nextTPSTraverseSetup = i < traverseApplication.TraverseSetups.Count - 1 ? traverseApplication.TraverseSetups[i + 1] : null;

                referenceSetup = traverseApplication.TraverseSetups[i];

                // Fill a missing backsight when there is a previous setup
                if (referenceSetup.Backsight == null && previousTPSTraverseSetup != null && groupedMeasurements.TryGetValue(referenceSetup.InstrumentSetup, out setupMeasurements) && setupMeasurements.Any())
                {
                    // A single measurement is used directly without the validity check; two or
                    // more are filtered and reduced into one.
                    if (setupMeasurements.Count <= 1)
                    {
                        referenceSetup.Backsight = setupMeasurements.FirstOrDefault() as ITPSMeasurement;
                    }
                    else
                    {
#if OTHER_DOMAIN_VERSION // TPSReducedNumerics.IsValidTPSMeasurement
                        validMeasurements = setupMeasurements.Where(m => Alrinor.Sprout.Geomatics.Tps.TPSReducedNumerics.IsValidTPSMeasurement(((ITPSMeasurement)m)));
#endif

                        // If every measurement fails the validity check, an empty list is passed
                        // to the reduction.
#if OTHER_DOMAIN_VERSION // validMeasurements assigned in a guarded statement
                        referenceSetup.Backsight = TPSReducedNumerics.ReduceMeasurements(validMeasurements.ToList());
#endif
                    }                        
                }

                // Fill a missing measurement towards the next setup
#if OTHER_DOMAIN_VERSION // ITPSTraverseSetup.ReferencedSetup, TPSReducedNumerics.IsValidTPSMeasurement
                if (referenceSetup.ReferencedSetup == null && nextTPSTraverseSetup != null && groupedMeasurements.TryGetValue(referenceSetup.InstrumentSetup, out setupMeasurements) && setupMeasurements.Any())
                {
                    if (setupMeasurements.Count <= 1)
                    {
                        referenceSetup.ReferencedSetup = setupMeasurements.FirstOrDefault() as ITPSMeasurement;
                    }
                    else
                    {
                        validMeasurements = setupMeasurements.Where(m => Alrinor.Sprout.Geomatics.Tps.TPSReducedNumerics.IsValidTPSMeasurement(((ITPSMeasurement)m)));

                        referenceSetup.ReferencedSetup = TPSReducedNumerics.ReduceMeasurements(validMeasurements.ToList());
                    }                    
                }
#endif
            }
        }

        /// <summary>
        /// Update the unadjusted traverse results.
        /// </summary>
        private void ProcessUnadjustedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
        {
            // The unadjusted traverse values
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ClosureRatio
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjustClosureRat, out double closureRat))
                traverseResult.ClosureRatio = closureRat;
#endif

            // Closure ratios are stored only when the text parses as a division; otherwise the
            // previous value on the result is kept.
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ElevationClosureRatio
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.VertClosRat, out double verticalClosureRat))
                traverseResult.ElevationClosureRatio = verticalClosureRat;
#endif

            // Each error is copied only when the file marks it as specified, so missing values
            // leave the result unchanged.
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AzimuthError
            if (hexagonTraverseResults.TravUnadjustAzimuthErrorSpecified)
                traverseResult.AzimuthError = hexagonTraverseResults.TravUnadjustAzimuthError.ToRawAngle(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AngleError
            if (hexagonTraverseResults.TravUnadjustDircErrorSpecified)
                traverseResult.AngleError = hexagonTraverseResults.TravUnadjustDircError.ToRawAngle(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.LinearError
            if (hexagonTraverseResults.TravUnadjustLinearErrorSpecified)
                traverseResult.LinearError = hexagonTraverseResults.TravUnadjustLinearError.ToLinear(LinearUnit);
#endif

            if (hexagonTraverseResults.TravUnadjustNorthErrorSpecified)
                traverseResult.NorthError = hexagonTraverseResults.TravUnadjustNorthError.ToDistance(LinearUnit);

            if (hexagonTraverseResults.TravUnadjustEastErrorSpecified)
                traverseResult.EastError = hexagonTraverseResults.TravUnadjustEastError.ToDistance(LinearUnit);

            // The elevation error uses the height unit rather than the linear unit.
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ElevationError
            if (hexagonTraverseResults.VertClosErrSpecified)
                traverseResult.ElevationError = hexagonTraverseResults.VertClosErr.ToLinear(HeightUnit);
#endif
        }
        #endregion

        #region Put and Get Methods
        /// <summary>
        /// Saves the TPS application
        /// </summary>
        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            // Measurements are saved before the traverse applications, which refer to them.
            PutTPSMeasurements(unit);
            PutTPSTraverseApplications(unit);
        }
        #endregion

        #region Misc

        /// <summary>
        /// Finds the transformation set whith the given name.
        /// </summary>
        private bool FindTransformationSet(ITransformationSet transformationSet)
        {
            // The comparison is case-sensitive and throws if the given set has no name.
            return transformationSet.Name.Equals(TransformationSet.Name);
        }

        /// <summary>
        /// Gets the LandXml linear value as <see cref="double"/>.
        /// </summary>
        /// <param name="o">The value.</param>
        /// <returns>The measurement.</returns>
        private double GetLinear(double o)
        {
            return o.ToDistance(LinearUnit);
        }

        /// <summary>
        /// Creates the parcel curve list.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateCurves stands nowhere and nothing calls GetParcelCurveInfoList
        private IEnumerable<CurveInfo> GetParcelCurveInfoList(Alrinor.Sprout.Data.LandXml.V12.CoordGeom c)
        {
            return CreateCurves(c, CoordGeomKind.Parcel);
        }
#endif

        /// <summary>
        /// Creates the plan feature curve list.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateCurves stands nowhere and nothing calls GetPlanFeatureCurveInfoList
        private IEnumerable<CurveInfo> GetPlanFeatureCurveInfoList(Alrinor.Sprout.Data.LandXml.V12.CoordGeom c)
        {
            return CreateCurves(c, CoordGeomKind.PlanFeature);
        }
#endif
        #endregion Misc
    }
}
