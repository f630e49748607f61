/*
 * Wraps the deletion of an entity, pushing that entity back once during construction.
 */
using System;

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class DeleteEntityOperation : DeleteOperation
    {
        internal DeleteEntityOperation(DeleteContext deleteContext) : base(deleteContext)
        {
            PushBack(Entity);
        }
    }
}
