/*
 * Defines an undoable, redoable operation whose whole effect is to have the operation unit's live
 * update recalculate image points, reporting image points and features as affected.
 */
using System;
using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    public sealed class ReCalculateImagePointsOperation : Operation
    {
        #region properties

        #region AuditLogEntryKind

        public override string AuditLogEntryKind
        {
            get { return "Recalculate Image Points"; }
        }

        #endregion AuditLogEntryKind

        #region CanRedo

        public override bool CanRedo
        {
            get { return true; }
        }

        #endregion CanRedo

        #region CanUndo

        public override bool CanUndo
        {
            get { return true; }
        }

        #endregion CanUndo

        #region LiveUpdateFlags

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            // Both flags are combined with a bitwise OR, so this single value reports image points
            // and features together.
            get { return OperationLiveUpdateFlags.UpdateImagePoints | OperationLiveUpdateFlags.UpdateFeatures; }
        }

        #endregion LiveUpdateFlags

        #endregion properties

        #region methods

        #region Execute

        protected override void Execute(OperationUnit operationUnit)
        {
            // All work goes to the unit's live update; no entities are cloned, put or removed
            // here.
            operationUnit.LiveUpdate.ReCalculateImagePoints();
        }

        #endregion Execute

        #endregion methods
    }
}
