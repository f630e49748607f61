/*
 * Holds the core steps of a live-update pass: each pulls entities from the shared QueryCache and
 * passes them to the matching recalculation routine for GNSS chains, averaged points, curve-type
 * COGO applications, image points, or arc dimension kinds. The averaged-points step groups
 * eligible technical points by point id before averaging, then sets
 * recalculateAveragedPointsCompleted. Three predicates repeat the measured, ignored and staked
 * checks that decide which points take part in averaging. Two small factories build calculators
 * from the transformation set provider and the imaging 3D accuracy limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        #region OperationLiveUpdate

        private void ReCalculateAveragedGNSSChainsCore()
        {
            this.ReCalculateAveragedGNSSChains(this.QueryCache.GNSSChains);
        }

        private void ReCalculateAveragedPointsCore()
        {
            // Maps each point id to the points that contribute to its average; an id can map to an
            // empty set.
            var nonDeletedPointsByPointId = new StringIdDictionary<EntitySet<TechnicalPoint>>();
            var queryCache = this.QueryCache;

            // Lazy, so the scan of all technical points for non-staked ids runs only when a staked
            // point is skipped, and at most once.
            var nonStakedPointIds = new FastLazy<StringIdSet>(() =>
            {
                var pointIds = new StringIdSet();
                foreach (var point in queryCache.TechnicalPoints.Where(p => !p.IsStaked()))
                {
                    pointIds.Add(point.PointId());
                }

                return pointIds;
            });

            void AddPoint(TechnicalPoint tp)
            {
                var pointId = tp.PointId();
                if (string.IsNullOrEmpty(pointId))
                {
                    return;
                }

                // With AveragingUseStakedPoints on, staked points join their group like any other;
                // otherwise only non-staked points are added here.
                if (this.TPSSettings.AveragingUseStakedPoints || !tp.IsStaked())
                {
                    // Points sharing an id collect in the same set.
                    nonDeletedPointsByPointId.Add(pointId, _ => new EntitySet<TechnicalPoint>(), tp);
                    return;
                }

                // staked points don't contribute, but a known point id still gets an (empty) entry
                if (!nonDeletedPointsByPointId.ContainsKey(pointId) && nonStakedPointIds.Value.Contains(pointId))
                {
                    // A staked P1 gets an empty entry only if some non-staked P1 exists in the
                    // cache; the ContainsKey guard avoids adding an id a second time.
                    nonDeletedPointsByPointId.Add(pointId, new EntitySet<TechnicalPoint>());
                }
            }

            // Keeps only measured points that are not flagged to be ignored for averaging and not
            // removed in this operation unit.
            foreach (var tp in queryCache.TechnicalPoints.Where(this.IgnoreSetupsForPostProcessing))
            {
                AddPoint(tp);
            }

            this.ReCalculateAveragedPoints(nonDeletedPointsByPointId, null);

            // Set only after averaging returns, so an exception inside it leaves the flag
            // unchanged.
            this.recalculateAveragedPointsCompleted = true;
        }

        /// <summary>
        /// Returns true for points that should be kept; false means measured is missing, the point
        /// is ignored, or it was removed.
        /// </summary>
        private bool IgnoreSetupsForPostProcessing(TechnicalPoint tp)
        {
            if (tp.IsMeasured() == false)
            {
                return false;
            }

            if (tp.IgnoreForAveraging())
            {
                return false;
            }

            return !this.operationUnit.IsRemovedEntity(tp);
        }

        private void ReCalculateCogoApplicationsCore()
        {
            // Only applications whose parameter is a CogoCurveCalculationParameter are
            // recalculated, each as a writable clone, starting from an empty point dictionary.
            this.ReCalculateCogoApplications(this.QueryCache.CogoApplications.Where(ca => ca.Parameter is CogoCurveCalculationParameter).Select(this.GetWritableClone), null, new EntityDictionary<TechnicalPoint>());
        }

        private void ReCalculateImagePointsCore()
        {
            this.ReCalculateImagePoints(this.QueryCache.ImageGroups);
        }

        private void UpdateArcDimensionKindCore()
        {
            // Lines and areas are joined as FeatureEntity so one call updates both.
            this.UpdateArcDimensionKind(this.QueryCache.LibraryLines.Cast<FeatureEntity>().Concat(this.QueryCache.LibraryAreas));
        }

        /// <summary>
        /// True for measured, non-ignored points that are either non-staked or allowed because
        /// staked points are enabled; the result matches IsExcludedForCounting.
        /// </summary>
        private bool IgnoreTechnicalPointForAveraging(TechnicalPoint tp)
        {
            if (!tp.IsMeasured())
            {
                return false;
            }

            if (tp.IgnoreForAveraging())
            {
                return false;
            }

            if (TPSSettings.AveragingUseStakedPoints)
            {
                return true;
            }

            return !tp.IsStaked();
        }

        private IPosition TransformToTargetCrs(ICoordinateReferenceSystem crs, IAveragePoint point)
        {
            var tp = point.TechnicalPoint;
            // Converts the position from the point's data source, then into the requested CRS.
            return this.TransformationSetProvider.Value.Convert(tp.DataSource, tp.Position).ToCRS(crs);
        }

        private ForwardIntersection CreateForwardIntersection()
        {
            return new ForwardIntersection(this.TransformationSetProvider, this.ImagingSettings.MaxAccuracy3D);
        }

        private RemotePoint CreateRemotePoint()
        {
            return new RemotePoint(this.operationUnit.OperationUnitProvider, this.TransformationSetProvider, this.ImagingSettings.MaxAccuracy3D, RemotePointCalculationMode.IncludeAutomaticImageObservations);
        }

        /// <summary>
        /// All returns true for an empty sequence, so a traverse with no setups counts as empty.
        /// </summary>
        private bool IsEmptyTraverse(TPSTraverseApplication t)
        {
            return t.TraverseSetups.All(this.IsEmptyTraverseSetup);
        }

        private bool IsEmptyTraverseSetup(ITPSTraverseSetup ts)
        {
            // A setup is non-empty only while its instrument setup exists and has not been
            // removed.
            if (ts.InstrumentSetup != null)
            {
                return this.operationUnit.IsRemovedEntity(ts.InstrumentSetup);
            }

            return true;
        }

        /// <summary>
        /// Same checks as IgnoreTechnicalPointForAveraging, with the staked-point setting tested
        /// first.
        /// </summary>
        private bool IsExcludedForCounting(TechnicalPoint tp)
        {
            if (!tp.IsMeasured())
            {
                return false;
            }

            if (tp.IgnoreForAveraging())
            {
                return false;
            }

            if (!this.TPSSettings.AveragingUseStakedPoints)
            {
                return !tp.IsStaked();
            }

            return true;
        }

        #endregion
        
        private sealed partial class GNSSMeasurementDateTimePositionKindComparer : IComparer<IGNSSMeasurement>
        {
            /// <summary>
            /// Static, so every comparer instance shares one value.
            /// </summary>
            private static readonly TimeSpan Tolerance;
        }
    }
}
