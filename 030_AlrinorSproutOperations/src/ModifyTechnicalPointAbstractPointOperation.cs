/*
 * Changes which abstract point a technical point refers to, either reusing an abstract point that
 * already carries the new point id or renaming the old one in place when only one technical point
 * uses it. Prepare calls Rename, which finds the related averaged point, averaging contributors
 * and measurement-linked technical points and stores them in fields. Finalize then hands those
 * fields to FinalizeRename to point each of them at NewValue, and may remove the old abstract
 * point. The non-serialized fields live only between Prepare and Finalize, while the two flags are
 * serialized with the operation.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Modify the abstract point of a technical point by an operation.
    /// </summary>
    [Serializable]
    internal sealed class ModifyTechnicalPointAbstractPointOperation : GenericModifiedPropertyOperation<IAbstractPoint>
    {
        #region private fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Averaged technical point linked to the modified one; set by Prepare through Rename, read
        /// by Finalize, and not serialized.
        /// </summary>
        [NonSerialized]
        private TechnicalPoint existingAveraged;

        /// <summary>
        /// Measured technical points on the old point id that feed the averaged point being
        /// modified; null when the modified point is not averaged.
        /// </summary>
        [NonSerialized]
        private EntitySet<TechnicalPoint> existingAveragingContributors;

        /// <summary>
        /// Set to true when Prepare redirected NewValue to an existing or renamed abstract point.
        /// </summary>
        [DataMember(Name = "mep")]
        private bool modifyExistingPoint;

        /// <summary>
        /// Technical points targeted by parts of the modified point's composite measurements that
        /// pointed at the old abstract point.
        /// </summary>
        [NonSerialized]
        private EntitySet<TechnicalPoint> reducedMeasurementContributors;

        /// <summary>
        /// When true, Finalize deletes the old abstract point; Rename sets it only if the new id
        /// already exists, differs from the old id, and a single technical point used the old
        /// point.
        /// </summary>
        [DataMember(Name = "roap")]
        private bool removeOldAbstractPoint;

        #endregion

        #region constructor

        public ModifyTechnicalPointAbstractPointOperation(string entityId, ModifiedProperty modifiedProperty,
            OperationContext operationContext) : base(entityId, modifiedProperty, operationContext)
        {
        }
        #endregion

        #region operations

        /// <summary>
        ///     Performs the tasks required after the renaming of the abstract point.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="newAbstractPoint">The new abstract point.</param>
        /// <param name="existingAveraged">The existing averaged.</param>
        /// <param name="existingAveragingContributors">The averaging contributors.</param>
        /// <param name="reducedMeasurementContributors">The direct measurement contributors.</param>
        internal static void FinalizeRename(OperationUnit operationUnit, IAbstractPoint newAbstractPoint,
            TechnicalPoint existingAveraged, EntitySet<TechnicalPoint> existingAveragingContributors,
            EntitySet<TechnicalPoint> reducedMeasurementContributors)
        {
            // Measurement targets are handled independently of the averaging branch below.
            if (reducedMeasurementContributors != null)
            {
                foreach (var reducedMeasurementContributor in reducedMeasurementContributors)
                {
                    // Cached entities are not edited directly; a writable clone is changed and
                    // handed back through Update.
                    var tp = operationUnit.GetWritableClone(reducedMeasurementContributor);
                    tp.AbstractPoint = newAbstractPoint;
                    operationUnit.Update(tp);
                }
            }
            // A present contributor set, even an empty one, means the averaged point itself is not
            // updated here; existingAveraged is changed only when the set is null.
            if (existingAveragingContributors != null)
            {
                foreach (var averagingContributor in existingAveragingContributors)
                {
                    var tp = operationUnit.GetWritableClone(averagingContributor);
                    tp.AbstractPoint = newAbstractPoint;
                    operationUnit.Update(tp);
                }
            }
            else if (existingAveraged != null)
            {
                var tp = operationUnit.GetWritableClone(existingAveraged);
                tp.AbstractPoint = newAbstractPoint;
                operationUnit.Update(tp);
            }
        }

        /// <summary>
        ///     Performs the tasks required for the renaming of the abstract point.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="technicalPointEntityId">Id of the technical point contributing to the averaged technical point.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="removeOldAbstractPoint">if set to <c>true</c> [remove old abstract point].</param>
        /// <param name="existingAveraged">The existing averaged.</param>
        /// <param name="existingAveragingContributors">The averaging contributors.</param>
        /// <param name="reducedMeasurementContributors">The direct measurement contributors.</param>
        /// <returns><c>true</c> if a rename operation has taken place and an existing point was found, otherwise false.</returns>
        /// <exception cref="System.ArgumentNullException">operationUnit</exception>
        internal static bool Rename(OperationUnit operationUnit, string technicalPointEntityId, IAbstractPoint oldValue,
            ref IAbstractPoint newValue, out bool removeOldAbstractPoint, out TechnicalPoint existingAveraged,
            out EntitySet<TechnicalPoint> existingAveragingContributors,
            out EntitySet<TechnicalPoint> reducedMeasurementContributors)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            // Outs are assigned before any early return, and Prepare copies them into fields even
            // when false is returned, so Finalize still uses them.
            removeOldAbstractPoint = false;
            existingAveraged = null;
            existingAveragingContributors = null;
            reducedMeasurementContributors = null;
            // Non-entity values skip all lookups and leave the outs at their defaults.
            if (!(newValue is Entity))
            {
                return false;
            }

            var cache = (QueryCache) operationUnit.QueryCache;

            var newPointId = newValue.PointId;
            // Pending modified entities are searched along with the cache, so an abstract point
            // created or renamed earlier in the same unit is found.
            IAbstractPoint existingAbstractPoint = operationUnit.ModifiedEntities.OfType<AbstractPoint>()
                .Concat(cache.AbstractPoints).ToEntitySet().FirstOrDefault(ap => ap.PointId == newPointId);
            var oldPointId = oldValue.PointId;
            var pointIdChanged = !string.Equals(oldPointId, newPointId);
            var renamed = false;
            // Every technical point whose point id is the old one, including pending changes.
            var existingTechnicalPoints = operationUnit.ModifiedEntities.OfType<TechnicalPoint>()
                .Concat(cache.TechnicalPoints).ToEntitySet()
                .Where(tp => tp.PointId() == oldPointId).ToEntitySet();
            Logger.Info(() => string.Format(CultureInfo.InvariantCulture,
                "Existing technical points: {0}, old point id: {1}", existingTechnicalPoints.Count, oldPointId));

            TechnicalPoint technicalPoint = null;
            if (!string.IsNullOrEmpty(technicalPointEntityId))
            {
                technicalPoint = cache.TechnicalPoints.Find(technicalPointEntityId);
                if (technicalPoint.IsAveraged())
                {
                    // Example: averaged T with measured M1 and M2, all on old id A, gives {T, M1,
                    // M2}; M1 and M2 become contributors and are removed, leaving {T} so the
                    // single-user check below can pass.
                    existingAveraged = technicalPoint;
                    existingAveragingContributors = existingTechnicalPoints.Where(tp => tp.IsMeasured()).ToEntitySet();
                    existingTechnicalPoints.RemoveRange(existingAveragingContributors);
                }
                else if (technicalPoint.IsMeasured())
                {
                    // Collects the technical points targeted through the old abstract point by
                    // parts of this point's composite measurements; null parts are skipped.
                    reducedMeasurementContributors = cache.TechnicalPointToMeasurement[technicalPoint]
                        .OfType<ICompositeMeasurement>()
                        .SelectMany(m => m.Measurements)
                        .WhereNotNull()
                        .Where(m => oldValue.IsIdentical(m.TargetAbstractPoint()))
                        .Select(m => m.TargetTechnicalPoint())
                        .OfType<TechnicalPoint>()
                        .ToEntitySet();
                    var averaged = existingTechnicalPoints.FirstOrDefault(tp => tp.IsAveraged());
                    if (averaged != null)
                    {
                        var measured = existingTechnicalPoints.Where(tp => tp.IsMeasured()).ToEntitySet();
                        // The averaged point is carried along only when the modified point is the
                        // sole measured one on the old id, e.g. {Avg, M} with M being modified.
                        if (measured.Count == 1 && measured.First().IsIdentical(technicalPointEntityId))
                        {
                            existingAveraged = averaged;
                        }
                    }
                }
            }

            // Renaming in place needs exactly one remaining technical point on the old id and
            // exactly one entity referencing the old abstract point.
            if (existingTechnicalPoints.Count == 1)
            {
                var currentAbstractPoint = existingTechnicalPoints.First().AbstractPoint;
                if (cache.AbstractPointToEntities[oldValue].Count == 1)
                {
                    if (existingAbstractPoint == null)
                    {
                        // No point with the new id exists, so the current abstract point is cloned
                        // and given the new id instead of making a new one.
                        existingAbstractPoint = operationUnit.GetWritableClone(currentAbstractPoint);
                        existingAbstractPoint.PointId = newPointId;
                        renamed = true;
                    }
                    else
                    {
                        // The new id already exists, so the old point would lose its only user;
                        // Finalize removes it if the id really changed.
                        removeOldAbstractPoint = pointIdChanged;
                    }
                }
            }

            // An empty code instance collection is normalized to null.
            if (newValue.CodeInstances != null && newValue.CodeInstances.Count == 0)
            {
                newValue.CodeInstances = null;
            }
            else if (pointIdChanged && technicalPoint?.DataSource != null && !technicalPoint.IsAveraged()
                     && newValue.CodeInstances != null && newValue.CodeInstances.Count > 1
                     && newValue.CodeInstances.RemoveWhere(
                         ci => ci.DataSource != null && !technicalPoint.DataSource.IsIdentical(ci.DataSource)) > 0
                     && oldValue.IsEntity() && oldValue.CodeInstances != null && oldValue.CodeInstances.Count > 1)
            {
                var modifiedOldAbstractPoint = operationUnit.GetWritableClone(oldValue);
                if (modifiedOldAbstractPoint.CodeInstances.RemoveWhere(
                        ci => technicalPoint.DataSource.IsIdentical(ci.DataSource)) > 0)
                {
                    operationUnit.Put(modifiedOldAbstractPoint.Entity(), true);
                }
            }

            // No target exists, so newValue is marked transient and the caller keeps the value it
            // passed.
            if (existingAbstractPoint == null)
            {
                Alrinor.Sprout.Model.MetadataProviderExtensions.MakeTransient(newValue);
                return false;
            }

            existingAbstractPoint = operationUnit.GetWritableClone(existingAbstractPoint);
            // When just renamed or when the id is unchanged, the existing point takes code
            // instances and layer wholesale; otherwise new values are merged.
            var replace = renamed || !pointIdChanged;

            // Example: ids differ and the existing point has no code instances, so the new ones
            // are copied over; if it has some, each new one goes through GetOrAddCodeInstance.
            if (replace || (newValue.CodeInstances != null &&
                            (existingAbstractPoint.CodeInstances == null || existingAbstractPoint.CodeInstances.Count == 0)))
            {
                existingAbstractPoint.CodeInstances = newValue.CodeInstances;
            }
            else if (newValue.CodeInstances != null)
            {
                foreach (var codeInstance in newValue.CodeInstances)
                {
                    existingAbstractPoint.GetOrAddCodeInstance(codeInstance);
                }
            }

            // Unless replacing, layer and layer source are filled only when the existing point has
            // no layer.
            if (replace || (newValue.Layer != null && existingAbstractPoint.Layer == null))
            {
                existingAbstractPoint.Layer = newValue.Layer;
                existingAbstractPoint.LayerSource = newValue.LayerSource;
            }

            // The caller receives the writable existing point in place of the value it passed.
            newValue = existingAbstractPoint;
            return true;
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            // Runs before the removal, so contributors already reference NewValue when the old
            // abstract point is deleted.
            FinalizeRename(operationUnit, NewValue, existingAveraged, existingAveragingContributors,
                reducedMeasurementContributors);

            if (removeOldAbstractPoint)
            {
                Logger.Debug(() => string.Format(CultureInfo.InvariantCulture, "Remove(): {0}", OldValue));
                operationUnit.Remove(typeof(AbstractPoint), OldValue.Id());
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }
            // A local copy is needed because a property cannot be passed by ref.
            var newAbstractPoint = NewValue;
            // The out arguments write straight into this operation's fields, which Finalize reads
            // later.
            if (Rename(operationUnit, EntityId, OldValue, ref newAbstractPoint, out removeOldAbstractPoint, out existingAveraged,
                out existingAveragingContributors, out reducedMeasurementContributors))
            {
                modifyExistingPoint = true;
                NewValue = newAbstractPoint;
                // Only an embedded operation puts the merged point into the unit, and only when it
                // is a non-transient entity.
                if (IsEmbedded && newAbstractPoint.IsEntity() && !newAbstractPoint.IsTransient())
                {
                    operationUnit.Put(newAbstractPoint.Entity(), false);
                }
            }
        }

        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);
            // Adds both types to batch queries, matching the technical point and abstract point
            // lookups Rename makes through the query cache.
            QueryCache.AppendBatchQueryTypes(typeof(TechnicalPoint), typeof(AbstractPoint));
        }
        #endregion
    }
}
