/*
 * Feedback from a delete operation, listing the entities it modified and those it removed; both
 * lists can be set only from inside this assembly.
 */
using Alrinor.Sprout.Model;
using System.Collections.Generic;

namespace Alrinor.Sprout.Operations
{
  public sealed class DeleteFeedback : Feedback
  {
    #region Constructors

    internal DeleteFeedback(OperationContext operationContext) : base(operationContext) { }

    #endregion Constructors

    #region Public Properties

    public IList<IEntity> ModifiedEntities { get; internal set; }
    public IList<IEntity> RemovedEntities { get; internal set; }

    #endregion Public Properties
  }
}
