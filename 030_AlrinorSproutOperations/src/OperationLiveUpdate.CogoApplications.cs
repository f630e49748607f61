/*
 * Finds the cogo applications affected by a live update and hands them to recalculation. For each
 * GNSS setup whose position source changed, writable clones of the applications tied to the
 * setup's old technical point are made to reference the setup's new point instead, both in their
 * technical point members and in curve calculation parameters. Starting from the moved points and
 * those applications' result points, every further application that depends on any of these points
 * is collected. All collected applications then go to ReCalculateCogoApplications.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        private void UpdateCogoApplications()
        {
            // Only technical points whose position actually changed start the dependency walk.
            var modifiedTechnicalPoints = this.operationUnit.ModifiedEntities.OfType<TechnicalPoint>().Where(this.HasPositionChanged).ToEntitySet();
            // Collects only the ids of applications whose point references were replaced;
            // applications reached later only through dependency are recalculated without being
            // added here.
            var updates = new StringIdSet();
            var modifiedApplications = new EntityDictionary<CogoApplication>();
            foreach (var setup in this.operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().Where(HasPositionSourceChanged))
            {
                if (!(((SetupEntity)setup).TechnicalPoint is TechnicalPoint newLiveSetupTechnicalPoint))
                {
                    continue;
                }

                // The point from the cached setup is the one existing applications still
                // reference, so it is the value searched for and replaced below.
                var setupTechnicalPoint = (ITechnicalPoint) this.CallerQueryCache.Setups.Find(setup.Id()).TechnicalPoint;

                if (setupTechnicalPoint == null)
                {
                    continue;
                }

                var setupCogoApplications = this.QueryCache.AuxiliaryPointToCogoApplication[setupTechnicalPoint];
                foreach (var cogoApplication in setupCogoApplications)
                {
                    // GetOrAdd keeps one writable clone per application id, so replacements from
                    // several setups accumulate on the same clone.
                    var modifiedCogoApplication = modifiedApplications.GetOrAdd(cogoApplication.Id(), x => operationUnit.GetWritableClone(cogoApplication));
                    foreach (var item in DomainObject.FlattenDomainObject<TechnicalPoint>(new IdentitySet<IMetadataProvider>(), true, false, modifiedCogoApplication, null))
                    {
                        // Matching is by reference, so only members that hold exactly this point
                        // object are swapped.
                        if (item.Value == setupTechnicalPoint)
                        {
                            item.SetValue(newLiveSetupTechnicalPoint);
                            updates.Add(modifiedCogoApplication.Id());
                        }
                    }

                    var cogoCurveCalculationParameter = modifiedCogoApplication.Parameter as CogoCurveCalculationParameter;
                    if (cogoCurveCalculationParameter?.Curve == null)
                    {
                        continue;
                    }

                    // Curve points are replaced through a visitor, and the rebuilt curve is
                    // assigned only when at least one point was replaced.
                    var visitor = new PointReplacingVisitor(setupTechnicalPoint, newLiveSetupTechnicalPoint);
                    var curve = visitor.Visit<ICurve>(cogoCurveCalculationParameter.Curve);
                    if (visitor.CountReplacements > 0)
                    {
                        cogoCurveCalculationParameter.Curve = curve;
                        updates.Add(modifiedCogoApplication.Id());
                    }
                }
            }

            // The result points of the applications changed above are queued too, as those
            // applications are recalculated and the loop below will not add them again.
            List<TechnicalPoint> liveTechnicalPoints = modifiedTechnicalPoints.Concat(modifiedApplications.Values.SelectMany(a => a.Results.OfType<ICogoPointResult>().Select(point => point.TechnicalPoint)).OfType<TechnicalPoint>()).ToList();

            // An index loop is used because the list grows while it is walked. If point P moves
            // and application A uses P and yields Q, and application B uses Q, the list becomes
            // [P, Q] and both A and B are collected. TryAdd fails for applications already
            // collected, so each application's results are appended at most once, which ends the
            // walk.
            for(int i=0;i< liveTechnicalPoints.Count;i++)
            {
                IEnumerable<CogoApplication> cogoApplications = QueryCache.AuxiliaryPointToCogoApplication[liveTechnicalPoints[i]].Select(operationUnit.GetWritableClone);
                foreach (var cogoApplication in cogoApplications)
                {
                    if (modifiedApplications.TryAdd(cogoApplication.Id(), cogoApplication))
                    {
                        liveTechnicalPoints.AddRange(cogoApplication.Results.OfType<ICogoPointResult>().Select(point => point.TechnicalPoint).OfType<TechnicalPoint>());
                    }
                }
            }
            ReCalculateCogoApplications(modifiedApplications.Values, updates, liveTechnicalPoints.ToEntityDictionary());
        }
    }
}
