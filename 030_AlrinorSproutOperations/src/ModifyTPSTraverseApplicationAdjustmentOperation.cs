using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Operation describing a adjustment for a tps traverse application.
    /// In addition to the generic domain modification operation it has to store the adjustment result.
    /// </summary>
    [Serializable]
    public sealed class ModifyTPSTraverseApplicationAdjustmentOperation : ModifyTPSTraverseApplicationOperation
    {
        /// <summary>
        /// Modifies the application from its old to its new state and stores the new adjustment result with it.
        /// </summary>
        public ModifyTPSTraverseApplicationAdjustmentOperation(ITPSTraverseApplication oldValue, ITPSTraverseApplication newValue,
            AdjustmentResult adjustmentResult, AdjustmentKernelResult adjustmentKernelResult)
            : base(new ModifiedType(typeof(ITPSTraverseApplication), oldValue, newValue), new OperationContext(oldValue.Entity()))
        {
            this.newAdjustmentResult = adjustmentResult;
            this.newAdjustmentKernelResult = adjustmentKernelResult;
        }

        #region Properties
        /// <summary>
        /// Gets the type of the log entry.
        /// </summary>
        public override string AuditLogEntryKind
        {
            get { return "TPSTraverse Adjustment"; }
        }
        #endregion Properties

        #region Methods

        #region Public methods
        /// <summary>
        /// Creates the audit log entry.
        /// </summary>
        /// <returns>A new audit log entry.</returns>
        public override AuditLogEntry ToAuditLogEntry()
        {
            // Old entity and modified property names are serialized into the entry so later
            // operations can still read them.
            var auditLogEntry = CreateAuditLogEntry();

            auditLogEntry.Properties = new Dictionary<string, object>()
            {
                // Ensure that old values used in further Operations (e.g. to determine the display name) are retained in the AuditLogEntry.
                { "EntityOldValue", Context.Entity.ToByteArray() },
                // Ensure that the modified property names are retained in the AuditLogEntry.
                { "ModifiedProperties", Context.ModifiedProperties.ToList().ToByteArray() }
            };

            return auditLogEntry;
        }
        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Executes the operation for a given operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit used for executing this operation.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            // The generic modification is applied first; the adjustment result is handled on top
            // of it.
            base.Execute(operationUnit);

            // Nothing more to do unless the new adjustment result and its kernel result are available.
            if (newAdjustmentResult == null || newAdjustmentKernelResult == null)
            {
                return;
            }

            // Store the new adjustment kernel result and the new adjustment result.
            newAdjustmentResult.StoreResult(operationUnit, newAdjustmentKernelResult);
            // The new result is stored before the old one is removed, so the application never
            // points at no result while both steps run.
            operationUnit.Put(newAdjustmentResult, false);

            // Cleanup potential old adjustment results
            if (!String.IsNullOrEmpty(OldValue.AdjustedTraverseResult?.Result))
            {
                // The previous result is removed by its id so results of replaced adjustments do
                // not accumulate.
                operationUnit.Remove(typeof(AdjustmentResult), OldValue.AdjustedTraverseResult.Result);
            }

            NewValue.Result = null;

            // Update the value of the adjusted result ID in the TPS traverse application
            ITPSTraverseApplication updatedApplication = NewValue;
            // The application now references the newly stored result by its id.
            updatedApplication.AdjustedTraverseResult = new AdjustedTPSTraverseResult { Result = newAdjustmentResult.Id };
            operationUnit.Update(updatedApplication.Entity());
        }
        #endregion Protected methods
        #endregion Methods

        #region Fields
        [NonSerialized]
        private readonly AdjustmentResult newAdjustmentResult;

        [NonSerialized]
        private readonly AdjustmentKernelResult newAdjustmentKernelResult;
        #endregion Fields
    }
}
