/*
 * Applies a property modification to one entity and records it for auditing. The constructor
 * snapshots the context's modified properties. ToAuditLogEntry stores the context entity and that
 * snapshot in byte form. Execute resolves which entity instance to change. For non-embedded
 * operations it then rejects the change if any snapshotted old value no longer matches the entity.
 * Next it runs the BeforeUpdate hook, writes each new value, hands the entity to the operation
 * unit's Update and runs the AfterUpdate hook.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Literals = Alrinor.Sprout.Operations.Properties.Resources;
using Strings = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    public class ModifyEntityOperation : Operation
    {
        [DataMember(Name = "imp")]
        private IList<ModifiedProperty> initialModifiedProperties;

        internal ModifyEntityOperation(OperationContext operationContext)
            : base(operationContext)
        {
            if (operationContext == null)
            {
                throw new ArgumentNullException("operationContext");
            }

            // ToList copies the sequence, so this snapshot no longer follows the context's list;
            // the staleness check and the audit entry read the snapshot, while Execute writes the
            // values from the context's list as it is when Execute runs.
            initialModifiedProperties = operationContext.ModifiedProperties.ToList();
        }

        public override string AuditLogEntryKind
        {
            get
            {
                return Strings.AuditLogEntryKindDataModification;
            }
        }

        public override AuditLogEntry ToAuditLogEntry()
        {
            OperationAuditLogEntry logEntry = this.CreateAuditLogEntry();

            logEntry.Properties = new Dictionary<string, object> {
                { Literals.ModifiedEntityOldKey, Context.Entity.ToByteArray() },
                { Literals.ModifiedEntityModifiedPropertyKey, initialModifiedProperties.ToByteArray() }
            };

            return logEntry;
        }

        protected virtual void AfterUpdate(OperationUnit operationUnit, IEntity entity)
        {
        }

        protected virtual void BeforeUpdate(OperationUnit operationUnit, IEntity entity)
        {
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            var operationContext = this.Context;
            var modifiedProperties = operationContext.ModifiedProperties;

            // An embedded operation first looks for an entity identical to the context entity
            // among those already new or modified in this unit, so it builds on earlier changes in
            // the same unit.
            Entity target = this.IsEmbedded
                ? operationUnit.NewOrModifiedEntities.FirstOrDefault(e => e.IsIdentical((Identifyable)operationContext.Entity))
                : null;

            if (target == null)
            {
                Entity originalEntity;
                // Otherwise a clone of the unit's original entity with the same Id is used; if
                // neither exists, the entity is fetched through the context.
                if (operationUnit.TryGetOriginalEntity(((Identifyable)operationContext.Entity).Id, out originalEntity))
                {
                    target = originalEntity.Clone();
                }
            }

            IEntity entity = target;
            if (entity == null)
            {
                entity = (IEntity)operationContext.Fetch(operationUnit);
            }

            // Embedded operations skip this check because their target may already carry earlier
            // changes from this unit.
            if (!this.IsEmbedded)
            {
                foreach (var property in initialModifiedProperties)
                {
                    var currentValue = property.Property.Get(entity);
                    // For example, if a property was snapshotted with old value 5 but the entity
                    // now holds 7, the update is refused with StaleObjectStateException before any
                    // value is written.
                    if (!Operation.AreEqual(property.OldValue, currentValue))
                    {
                        throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, Strings.StatusUpdatingModifiedEntity, property.Property.Name, property.OldValue, currentValue));
                    }
                }
            }

            // Subclasses see the entity before any new value is applied here, and after
            // operationUnit.Update in AfterUpdate.
            this.BeforeUpdate(operationUnit, entity);

            foreach (var modifiedProperty in modifiedProperties)
            {
                modifiedProperty.Property.Update(entity, modifiedProperty.NewValue);
            }

            operationUnit.Update(entity);

            this.AfterUpdate(operationUnit, entity);
        }
    }
}
