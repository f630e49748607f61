/*
 * Deletes a Result. Its constructor changes the live-update flags and pushes the operation's own
 * entity through PushBack.
 */
using System;
using Alrinor.Sprout.Dom;

using Alrinor.Sprout.Operations.Contracts;

using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	public class DeleteResultOperation : DeleteOperation<Result>
	{
		public DeleteResultOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.UpdateAll);
			// The entity is queued as soon as the operation is built, so it needs no separate
			// prepare step.
			PushBack(Entity);
		}
	}
}
