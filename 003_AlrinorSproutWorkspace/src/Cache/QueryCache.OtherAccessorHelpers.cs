/*
 * Exposes the cache's stored collections to the rest of the QueryCache partial class through small
 * private accessors, each returning one member sequence as is or after a single filter, projection
 * or lookup. Many accessors with numbered suffixes return exactly the same sequence as their
 * unnumbered counterpart, so callers can use either form and get identical results. The accessors
 * only read members defined elsewhere in the class, so whatever they yield reflects the current
 * contents of those members at the time the result is enumerated.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Project;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Workspace.Cache
{
    public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
    {
        /// <summary>
        /// Returns the LevelLineApplications member itself with no copy or filter, so a caller sees
        /// the same object the cache holds.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication> GetLevelLineApplications() => LevelLineApplications;

        private IEnumerable<Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutApplication> GetStakeoutApplications() => StakeoutApplications;

        private IEnumerable<Alrinor.Sprout.Dom.Cogo.Applications.CogoApplication> GetCogoApplications() => CogoApplications;

        /// <summary>
        /// Returns the same CogoApplications sequence as GetCogoApplications.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Cogo.Applications.CogoApplication> GetCogoApplications2() => CogoApplications;

        /// <summary>
        /// Flattens the survey results of every stakeout application into one sequence, ordered by
        /// application and then by each application's own result order; two applications with two
        /// and three results yield five items.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Stakeout.Applications.PointSurveyResult> GetPointSurveyResults() => StakeoutApplications.SelectMany(l => l.SurveyResults);

        private IEnumerable<Alrinor.Sprout.Dom.MeasurementEntity> GetMeasurements() => Measurements;

        /// <summary>
        /// OfType keeps only measurements whose runtime type is TPSReducedMeasurement or derives
        /// from it, and also drops null entries, so other measurement kinds are skipped rather than
        /// causing a cast failure.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement> GetTpsReducedMeasurements() => Measurements.OfType<Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement>();

        private IEnumerable<Alrinor.Sprout.Dom.SetupEntity> GetSetups() => Setups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupEntity> GetGnssInstrumentSetups() => GNSSInstrumentSetups;

        /// <summary>
        /// The numbered TPS setup accessors here and below all return the same TPSInstrumentSetups
        /// sequence as GetTpsInstrumentSetups.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups2() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups3() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups4() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement> GetTpsInstrumentMeasurements() => TPSInstrumentMeasurements;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSMeasurement> GetTpsMeasurements() => TPSMeasurements;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups5() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication> GetTpsTraverseApplications() => TPSTraverseApplications;

        /// <summary>
        /// Returns the same TPSTraverseApplications sequence as GetTpsTraverseApplications.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication> GetTpsTraverseApplications2() => TPSTraverseApplications;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups6() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication> GetTpsTraverseApplications3() => TPSTraverseApplications;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSMeasurement> GetTpsMeasurements2() => TPSMeasurements;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups7() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups8() => TPSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup> GetTpsInstrumentSetups9() => TPSInstrumentSetups;

        /// <summary>
        /// GetTransformationSets and its numbered variants below all return the same
        /// TransformationSets sequence.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets2() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets3() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets4() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets5() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets6() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets7() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> GetTransformationSets8() => TransformationSets;

        private IEnumerable<Alrinor.Sprout.Dom.Imaging.ImageGroup> GetImageGroups() => ImageGroups;

        private IEnumerable<Alrinor.Sprout.Dom.Imaging.ImageGroup> GetImageGroups2() => ImageGroups;

        /// <summary>
        /// Keeps only camera pose images whose IsCoverage flag is true; an image with the flag
        /// false is left out.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Imaging.Image> GetCoverageImages() => CameraPoseImages.Where(i => i.IsCoverage);

        /// <summary>
        /// A point is returned only when both conditions hold: its role reports
        /// IsSimpleMeasurementRole, and the point itself is not marked IsReference. A point with a
        /// simple measurement role that is flagged as a reference is therefore excluded. Role is
        /// read without a null check.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.TechnicalPoint> GetSimpleMeasurementPoints() => technicalPoints.Where(e => e.Role.IsSimpleMeasurementRole && !e.IsReference);

        /// <summary>
        /// Resolves the setup recorded in the point's GNSSPppMeasurementInfo through
        /// GNSSInstrumentSetups.Find. The info object is dereferenced without a null check, so it
        /// must be present on the point.
        /// </summary>
        private Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup FindGnssInstrumentSetup(TechnicalPoint point) => GNSSInstrumentSetups.Find(point.GNSSPppMeasurementInfo.GNSSInstrumentSetup);

        private IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupEntity> GetGnssInstrumentSetups2() => GNSSInstrumentSetups;

        private IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSChain> GetGnssChains() => GNSSChains;

        private IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSInterval> GetGnssIntervals() => GNSSIntervals;

        private IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupEntity> GetGnssInstrumentSetups3() => GNSSInstrumentSetups;

        /// <summary>
        /// Keeps only trajectories whose Shape is not null, so callers can read Shape without
        /// checking it; GetMvsTrajectories returns all of them, including those without a shape.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Imaging.MvsTrajectory> GetMvsTrajectoriesWithShape() => MvsTrajectorys.Where(sensorNode => sensorNode.Shape != null);

        private IEnumerable<Alrinor.Sprout.Dom.Imaging.MvsTrajectory> GetMvsTrajectories() => MvsTrajectorys;

        private IEnumerable<Alrinor.Sprout.Dom.Imaging.MvsTrajectory> GetMvsTrajectories2() => MvsTrajectorys;

        /// <summary>
        /// Returns the same GNSSChains sequence as GetGnssChains.
        /// </summary>
        private IEnumerable<Alrinor.Sprout.Dom.Gnss.GNSSChain> GetGnssChains2() => GNSSChains;
    }
}
