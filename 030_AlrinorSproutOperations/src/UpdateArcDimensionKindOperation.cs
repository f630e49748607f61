using System;

namespace Alrinor.Sprout.Operations
{
  /// <summary>
  /// This operation class is used to update the Arc Dimension type.
  /// </summary>
  [Serializable]
  public sealed class UpdateArcDimensionKindOperation : Operation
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
        // Literal, unlocalized audit kind, unlike the catalog operations that use resource
        // strings.
        return "Update Arc Dimension Kind";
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
    #endregion
    #region Protected Methods

    /// <summary>
    /// The operation implementation that implements the work to be done.
    /// </summary>
    /// <param name="operationUnit">Operation unit to which have to change/commit.</param>
    protected override void Execute(OperationUnit operationUnit)
    {
      // No LiveUpdateFlags override is given here, so only the base class default applies to what
      // gets refreshed.
      operationUnit.LiveUpdate.UpdateArcDimensionKind();
    }
    #endregion
  }
}
