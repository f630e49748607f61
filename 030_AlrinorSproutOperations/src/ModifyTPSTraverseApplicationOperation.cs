using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Operation for modifying a <see cref="ITPSTraverseApplication"/>.
    /// </summary>
    [Serializable]
    public class ModifyTPSTraverseApplicationOperation : GenericModifiedTypeOperation<ITPSTraverseApplication>
    {
        #region Fields

        [DataMember(Name = "i")]
        private readonly List<ModifiedTypeOperation> inner;

        #endregion

        #region Constructors

        internal ModifyTPSTraverseApplicationOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            // Created empty and filled in Prepare, so Execute, Finalize and Reset work on the same
            // list of inner operations.
            this.inner = new List<ModifiedTypeOperation>();
        }

        #endregion

        #region Overridden Behavior

        /// <inheritdoc/>
        internal override Boolean PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            // Property-level operations are refused so this operation handles the whole traverse,
            // including the setup changes queued in Prepare.
            return false;
        }

        /// <inheritdoc/>
        protected override void Execute(OperationUnit operationUnit)
        {
            // operation needs to be executed so that a new result 
            // replaces a potential zero result in cache
            this.inner?.ForEach(i => i.DoExecute(operationUnit));

            // results are kept when no parameter is set or the traverse is adjusted by least squares
            if (NewValue.Parameter == null || NewValue.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares)
                return;

            // the result might turn into a non-writable zero result object
            // therefore we need to remove it
            if (OldValue.AdjustedTraverseResult != null && 
                !String.IsNullOrEmpty(OldValue.AdjustedTraverseResult.Result))
            {
                // Removing the cached result lets the recalculation write a new one instead of
                // finding a result that may have become a read-only zero result.
                operationUnit.Remove(
                    typeof(AdjustedTPSTraverseResult),
                    ((IAdjustedTPSTraverseResult)OldValue.AdjustedTraverseResult).Result);
            }

            // The new result key may differ from the old one, so both are removed; removal happens
            // only when a non-empty key exists.
            if (NewValue.AdjustedTraverseResult != null && 
                !String.IsNullOrEmpty(NewValue.AdjustedTraverseResult.Result))
            {
                operationUnit.Remove(
                    typeof(AdjustedTPSTraverseResult),
                    ((IAdjustedTPSTraverseResult)NewValue.AdjustedTraverseResult).Result);
            }
        }

        /// <inheritdoc/>
        protected override void Finalize(OperationUnit operationUnit)
        {
            // finalize inner operations
            this.inner?.ForEach(i => i.DoFinalize(operationUnit));

            // get the instrument setups of the traverse
            EntitySet<TPSInstrumentSetup> traverseSetups = NewValue.TraverseSetups
                .Select(s => s.InstrumentSetup)
                .OfType<TPSInstrumentSetup>()
                .ToEntitySet();

            // collect dependent instrument setups which are not part of the traverse
            EntitySet<TPSInstrumentSetup> dependentSetups = traverseSetups
                .SelectMany(s => this.QueryCache.TechnicalPointToSetup[s.TechnicalPoint])
                .Concat<ISetup>(traverseSetups
                    .SelectMany(s => this.QueryCache.TargetSourceTechnicalPointToSetupObservation[s.TechnicalPoint])
                    .Select(o => (ISetup)o.Source()))
                .OfType<TPSInstrumentSetup>()
                .Where(s => !traverseSetups.Contains(s))
                .ToEntitySet();

            // Setups in the traverse are excluded here because their own inner operations already
            // cover them; only setups reached through a technical point or observation are
            // recalculated.
            ModifyTPSInstrumentSetupOperation.RecalculateSetups(this.Context, operationUnit, dependentSetups, null);
        }

        /// <inheritdoc/>
        protected override void Prepare(OperationUnit operationUnit)
        {
            // register the types to query in batch
            this.QueryCache.AppendBatchQueryTypes(new Type[]
            {
                typeof(TPSInstrumentSetup),
                typeof(TPSSetupObservation),
                typeof(TPSTraverseSetup),
                typeof(TPSTraverseApplication)
            });

            if (this.OldValue != null && this.NewValue != null)
            {
                // get old and new value
                ITPSTraverseApplication oldValue = this.OldValue;
                ITPSTraverseApplication newValue = this.NewValue;

                // Setups are paired by index; when the counts differ, only the first min(old, new)
                // setups are scaled, and added or removed setups get no inner operation.
                if (oldValue.TraverseSetups != null &&
                    newValue.TraverseSetups != null)
                {
                    // get the distance scale
                    Double scale = 1d;
                    if (!Operation.AreEqual(OldValue.AppliedHorizontalDistanceScale, NewValue.AppliedHorizontalDistanceScale))
                        scale = NewValue.AppliedHorizontalDistanceScale / OldValue.AppliedHorizontalDistanceScale;

                    // determine minimal number
                    Int32 minCount = System.Math.Min(oldValue.TraverseSetups.Count, newValue.TraverseSetups.Count);

                    // iterate old elements
                    for (Int32 i = 0; i < minCount; i++)
                    {
                        // get the old instrument setup
                        ITPSInstrumentSetup oldInstrumentSetup = oldValue.TraverseSetups[i].InstrumentSetup;

                        // clone the traverse setup
                        newValue.TraverseSetups[i] = operationUnit.GetWritableClone(newValue.TraverseSetups[i]);

                        // get the instrument setup
                        ITPSInstrumentSetup instrumentSetup = newValue.TraverseSetups[i].InstrumentSetup;

                        // apply scale to horizontal distance
                        if (instrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.AdjustedTraverse)
                        {
                            // Only setups oriented as turned and horizontally redirected take over
                            // the traverse scale; others keep their own applied scale.
                            instrumentSetup.AppliedHorizontalDistanceScale = instrumentSetup.AppliedHorizontalDistanceScale * scale;
                        }

                        // create an inner operation for the instrument setup
                        Func<ModifiedType, OperationContext, ModifiedTypeOperation> provider;
                        // Setups whose type has no registered provider are still cloned and
                        // rescaled, but get no inner operation and are not prefetched.
                        if (OperationProviders.TryGet(oldInstrumentSetup.GetType(), out provider))
                        {
                            // The old setup keeps its pre-change state, so the inner operation
                            // sees the difference between it and the scaled clone.
                            this.inner.Add(provider(new ModifiedType(oldInstrumentSetup.Metadata.InterfaceType, oldInstrumentSetup, instrumentSetup), this.Context));
                            // Queued before Fetch at the end of Prepare so the batch fetch loads
                            // the modified setup.
                            this.Context.Prefetch.Add(instrumentSetup.Entity());
                        }
                    }
                }
            }

            // prepare inner operations
            this.inner?.ForEach(
                i => i.DoPrepare(operationUnit));

            // fetch
            this.Context.Fetch(operationUnit);
        }

        /// <inheritdoc/>
        protected override void Reset(OperationUnit operationUnit)
        {
            // reset inner operations
            this.inner?.ForEach(i => i.DoReset(operationUnit));
        }

        #endregion
    }
}
