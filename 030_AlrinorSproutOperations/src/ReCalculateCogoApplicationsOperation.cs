using System;

namespace Alrinor.Sprout.Operations
{
   /// <summary>
   /// This operation class is used to re-calculate the Cogo applications.
   /// </summary>
   [Serializable]
   public sealed class ReCalculateCogoApplicationsOperation : Operation
   {
     #region Public Overrides
     /// <summary>
     /// Gets the audit log entry kind for the current operation.
     /// </summary>
     /// <value>The audit log entry kind of the current operation.</value>
     public override string AuditLogEntryKind
     {
       get
       {
         // The audit kind is a literal rather than a resource string, so it is not localized.
         return "Re-Calculate Cogo Applications";
       }
     }

     /// <summary>
     /// Gets a value indicating whether it is allowed to redo the operation.
     /// </summary>
     /// <value><c>true</c> if the operation can be redone, <c>false</c> otherwise.</value>
     public override bool CanRedo
     {
       get
       {
         return true;
       }
     }

     /// <summary>
     /// Gets a value indicating whether it is allowed to undo the operation.
     /// </summary>
     /// <value><c>true</c> if the operation can be undone, <c>false</c> otherwise.</value>
     public override bool CanUndo
     {
       get
       {
         return true;
       }
     }

     /// <summary>
     /// Gets a value indicating what aspects are affected by this operation.
     /// </summary>
     /// <value>One or more <see cref="Alrinor.Sprout.Operations.Contracts.OperationLiveUpdateFlags"/>.</value>
     public override Operations.Contracts.OperationLiveUpdateFlags LiveUpdateFlags
     {
       get
       {
         // Declares which calculation families the live update must refresh after the
         // recalculation; dropping a flag would leave that family's results unrefreshed.
         return
           Operations.Contracts.OperationLiveUpdateFlags.UpdateCogoApplications;
       }
     }
     #endregion
     #region Protected Methods

     /// <summary>
     /// The operation implementation that implements the work to be done.
     /// </summary>
     /// <param name="operationUnit">Operation unit to which have to change/commit.</param>
     protected override void Execute(OperationUnit operationUnit)
     {
       // The whole operation is delegated to the live update of the unit; no state is stored, so
       // redo simply repeats the call.
       operationUnit.LiveUpdate.ReCalculateCogoApplications();
     }
     #endregion

   }
}
