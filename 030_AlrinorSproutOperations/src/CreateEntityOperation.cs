/*
 * Wraps the creation of one entity as an operation. Execute puts the context's entity into the
 * given operation unit. ToAuditLogEntry records that same entity as a byte array under the
 * "entity" key. Entity casts Context.Entity to IEntity on each access, so a context holding any
 * other object throws InvalidCastException there.
 */
using System;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal class CreateEntityOperation : CreateOperation
    {
        internal CreateEntityOperation(OperationContext operationContext) : base(operationContext)
        {
        }

        public override string AuditLogEntryKind => "EntityOperationCreated";

        public IEntity Entity => (IEntity)Context.Entity;

        public override Alrinor.Sprout.Dom.AuditLogEntry ToAuditLogEntry()
        {
            var auditLogEntry = CreateAuditLogEntry();
            // Assigning a new dictionary replaces whatever Properties held after
            // CreateAuditLogEntry, leaving "entity" as its only key.
            auditLogEntry.Properties = new System.Collections.Generic.Dictionary<string, object>()
                {
                    { "entity", Alrinor.Sprout.Persistence.BinaryConverter.ToByteArray(Entity, PersistenceSerializerEncoding.None) }
                };
            return auditLogEntry;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));
            operationUnit.Put(Entity, true);
        }
    }
}
