using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Cache;
using LocalizedStrings = Alrinor.Sprout.Operations.Properties.Resources;


namespace Alrinor.Sprout.Operations {
    /// <summary>
    /// Operation to create a new <see cref="TPSTraverseApplication">TPSTraverseApplication entity</see> containing the
    /// specified <see cref="AdjustmentResult">adjustment result.</see>
    /// </summary>
    [Serializable]
    public sealed class CreateTPSTraverseApplicationOperation : CreateOperation {
        [NonSerialized]
        readonly AdjustmentResult adjustmentResult;

        [NonSerialized]
        readonly AdjustmentKernelResult adjustmentKernelResult;

        [NonSerialized]
        readonly List<Operation> operations;

        /// <summary>
        /// The adjustment fields and the operation list are not serialized, so after
        /// deserialization they hold null and Execute skips the adjustment branch.
        /// </summary>
        internal CreateTPSTraverseApplicationOperation(OperationContext operationContext) : base(operationContext) {
            this.operations = new List<Operation>();
        }

        /// <summary>
        /// Creates the traverse application together with its adjustment results (042's traverse wizard), the way
        /// ModifyTPSTraverseApplicationAdjustmentOperation carries them for a modified one.
        /// </summary>
        public CreateTPSTraverseApplicationOperation(IEntity traverseApplication, AdjustmentResult adjustmentResult, AdjustmentKernelResult adjustmentKernelResult)
            : this(new OperationContext(traverseApplication)) {
            this.adjustmentResult = adjustmentResult;
            this.adjustmentKernelResult = adjustmentKernelResult;
        }


        /// <summary>
        /// Gets the Audit Log Entry Kind of this Operation.
        /// </summary>
        /// <remarks>
        /// A descriptive text used to filter the Audit Log entries will be saved along with the respective entries. Intended to
        /// bring local meaning to the content of the Audit Log entries.
        /// </remarks>
        public override string AuditLogEntryKind {
            get { return LocalizedStrings.StringCreateTpsTraverseApplication; }
        }

        /// <summary>
        /// Gets a value indicating whether the operation can be redone.
        /// </summary>
        public override Boolean CanRedo {
            get { return true; }
        }


        /// <summary>
        /// Gets a value indicating whether the operation can be undone.
        /// </summary>
        public override Boolean CanUndo {
            get { return true; }
        }

        /// <summary>
        /// Performs the actual operations against the object model.
        /// </summary>
        /// <param name="operationUnit">Target OperationUnit.</param>
        protected override void Execute(OperationUnit operationUnit) {
            TPSTraverseApplication traverseApplication = (TPSTraverseApplication) Context.Entity;

            // The adjustment result is stored and linked only when both it and its kernel result
            // are present; otherwise any previous link is cleared.
            if (adjustmentResult != null && adjustmentKernelResult != null) {
                adjustmentResult.StoreResult(operationUnit, adjustmentKernelResult);

                operationUnit.Put(adjustmentResult);

                // The plain result is cleared because the application now refers to the stored
                // adjustment result by id.
                traverseApplication.Result = null;

                // Link the application to the results
                traverseApplication.AdjustedTraverseResult = new AdjustedTPSTraverseResult {
                    Result = adjustmentResult.Id
                };
            } else {
                traverseApplication.AdjustedTraverseResult = null;
            }

            // The application is put before the queued modify operations are embedded.
            operationUnit.Put(traverseApplication);

            // Queued operations are embedded in the order their traverse setups were visited
            // during Prepare.
            if (this.operations != null) {
                this.operations.ForEach(o => {
                    Embed(operationUnit, o);
                });
            }

            base.Execute(operationUnit);
        }

        /// <summary>
        /// Prepares the operations to be executed on the Object Model.
        /// </summary>
        /// <remarks>Call this method before executing the operation whenever possible.</remarks>
        /// <param name="operationUnit">Target OperationUnit.</param>
        protected override void Prepare(OperationUnit operationUnit) {
            // Registers the entity types this preparation reads so the cache can fetch them in
            // batches instead of one query per lookup.
            QueryCache.AppendBatchQueryTypes(new[] {
                typeof(TPSInstrumentSetup), typeof(TPSSetupApplication),
                typeof(TPSSetupObservation), typeof(TPSMeasurement),
                typeof(AdjustmentResult), typeof(TPSReflector)
            });

            TPSTraverseApplication traverseApplication =
                (TPSTraverseApplication) Context.Entity;

            EntitySet<ITPSInstrumentSetup> traverseInstrumentSetups =
                traverseApplication.TraverseSetups.Select(ts => ts.InstrumentSetup).ToEntitySet();
            EntityDictionary<TPSInstrumentSetup> traverseInstrumentSetupsForInstrumentSetups =
                operationUnit.QueryCache.TPSInstrumentSetups.FindMany(
                        traverseInstrumentSetups.Select(s => s.Id()).ToHashSet())
                    .ToEntityDictionary();
            var traverseSetupIds = new StringIdSet();

            foreach (var traverseSetup in traverseApplication.TraverseSetups) {
                TPSInstrumentSetup originalTraverseInstrumentSetup;
                // Traverse setups without an existing instrument setup in the cache are skipped:
                // no backsights are redirected and no modify operation is queued for them.
                if(!traverseInstrumentSetupsForInstrumentSetups.TryGetValue(
                        traverseSetup.InstrumentSetup.Id(), out originalTraverseInstrumentSetup)) {
                    continue;
                }

                // Only setups found in the query cache are recorded here, so a skipped setup stays
                // eligible as an independent root in the predicates below.
                traverseSetupIds.Add(traverseSetup.InstrumentSetup.Id());

                ISet<TPSSetupObservation> backsightTargetsObservations =
                    operationUnit.QueryCache.TargetSourceTechnicalPointToSetupObservation[
                        originalTraverseInstrumentSetup.TechnicalPoint];

                backsightTargetsObservations
                    .Select(so => so.Measurement.Source)
                    .OfType<TPSInstrumentSetup>()
                    .Where(s => !traverseInstrumentSetups.Contains(s))
                    .Distinct(EntityIdComparer<TPSInstrumentSetup>.Instance)
                    .ForEach(s => {
                        // Edits go to the writable clone registered with the operation unit; the
                        // cached instance itself is not changed.
                        s = operationUnit.GetWritableClone(s);

                        var setupObservations = s.SetupApplicationObservations();
                        // A setup without application observations has nothing to redirect and is
                        // skipped.
                        if (setupObservations == null) {
                            return;
                        }

                        setupObservations.Where(so =>
                            so.TargetSource.IsIdentical(originalTraverseInstrumentSetup.TechnicalPoint))
                            .ForEach(so => {
                                // Redirect the entire backsight to the new traverse instrument setup
                                //
                                so.TargetSource =
                                    traverseSetup.InstrumentSetup.TechnicalPoint;
                            });
                    });

                Operation modifyOperation =
                    Operation.Factory.NewModifyOperation(
                        originalTraverseInstrumentSetup,
                        traverseSetup.InstrumentSetup.Entity());

                foreach (ModifyTPSInstrumentSetupOperation operation in
                    Operation.Flatten(modifyOperation)
                        .OfType<ModifyTPSInstrumentSetupOperation>()) {

                    // The predicate reads traverseSetupIds at evaluation time, so it sees every
                    // traverse setup added by the end of the loop, not just those added so far;
                    // setups in the traverse are never treated as independent roots.
                    operation.IndependentRootPredicate = s => !traverseSetupIds.Contains(s.Id());
                }

                this.operations.Add(modifyOperation);
            }

            base.Prepare(operationUnit);
        }
    }
}
