/*
 * Deletes an entity through a DeleteContext, which holds the removed and modified entities, the
 * blob keys and the calls that edit them; the protected helpers only forward to that context.
 * Prepare publishes feedback holding copies of both entity lists. Execute hands each modified
 * SetupEntity and TechnicalPoint to an embedded modify operation before asking the context to
 * remove. Finalize widens the live update flags when technical points were touched. The audit
 * entry carries the deleted entity as serialized bytes.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq; using R=Alrinor.Sprout.Operations.Properties.Resources;
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// Represents an delete operation in persisted as consequence transactional.
	/// </summary>
	[Serializable]
	public abstract class DeleteOperation : Operation
	{
		/// <summary>
		/// Excluded from binary serialization, so the flags live only on the in-memory instance. A
		/// constructed instance starts at UpdateAll, and the value then changes only through
		/// ModifyLiveUpdateFlags and Finalize.
		/// </summary>
		[NonSerialized]
		private OperationLiveUpdateFlags liveUpdateFlags = OperationLiveUpdateFlags.UpdateAll;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteOperation"/> class.
		/// </summary>
		/// <param name="deleteContext">Specifies an <see cref="DeleteContext"/>.</param>
		protected DeleteOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
		}

		/// <summary>
		/// Gets the type of the entry in the audit log for the current operation.
		/// </summary>
		/// <returns>The currently displayed string to describe the AuditLogEntryKind.</returns>
		public override string AuditLogEntryKind
		{
			get { return R.DeleteOperationsDisplayName; }
		}

		/// <summary>
		/// Gets the context.
		/// </summary>
		/// <value>
		/// The context.
		/// </value>
		public new DeleteContext Context
		{
			get { return (DeleteContext)base.Context; }
		}

		/// <summary>
		/// Gets the entity.
		/// </summary>
		/// <value>
		/// The entity.
		/// </value>
		public IEntity Entity
		{
			get { return Context.Entity; }
		}

		/// <summary>
		/// Gets the level of the operations live update broadcast.
		/// </summary>
		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get { return liveUpdateFlags; }
		}

		/// <summary>
		/// Converts this instance to an <see cref="AuditLogEntry"/> instance.
		/// </summary>
		/// <returns>An instance of <see cref="AuditLogEntry"/>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2#",
			Justification = "Entity has already been verified.")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#",
			Justification = "Entity has already been verified.")]
		public override AuditLogEntry ToAuditLogEntry()
		{
			var auditLogEntry = CreateAuditLogEntry();
			// Replaces any properties set by CreateAuditLogEntry with a single "entity" key. Its
			// value is the entity serialized with PersistenceSerializerEncoding.None, the same
			// setting OperationConverter uses for operations.
			auditLogEntry.Properties = new Dictionary<string, object>
			{
				{ "entity", BinaryConverter.ToByteArray(Entity, PersistenceSerializerEncoding.None) }
			};
			return auditLogEntry;
		}

		/// <summary>
		/// Adds the BLOB key.
		/// </summary>
		/// <param name="blobKey">The BLOB key.</param>
		protected void AddBlobKey(string blobKey)
		{
			Context.AddBlobKey(blobKey);
		}

		/// <summary>
		/// Adds the BLOB keys.
		/// </summary>
		/// <param name="blobKeys">The BLOB keys.</param>
		protected void AddBlobKey(IEnumerable<string> blobKeys)
		{
			Context.AddBlobKey(blobKeys);
		}

		/// <summary>
		/// Declares an entity as modified by removing it from all dependencies.
		/// </summary>
		/// <param name="modifiedEntity">Specifies the modified entity.</param>
		protected void AddModified(IEntity modifiedEntity)
		{
			Context.AddModified(modifiedEntity);
		}

		/// <summary>
		/// Checks if a dependent entity is part of the semantic file.
		/// </summary>
		/// <param name="entity">Specifies the dependent entity.</param>
		/// <returns>True, if the dependent entity is part of the semantic file, otherwise false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "entity has been verified already")]
		protected bool Contains<T>(T entity) where T : class, IMetadataProvider
		{
			return Context.Contains(entity);
		}

		/// <summary>
		/// Executes the deletion in the persited store.
		/// </summary>
		/// <param name="operationUnit">Specifies the <see cref="OperationUnit"/> for the operation.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#", Justification = "Checked")]
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			// Each list is copied with ToList because RemoveModified edits ModifiedEntities inside
			// the loop, and walking the live sequence would change it while it is being
			// enumerated. Every entity taken out here is handled by its own embedded modify
			// operation rather than by the delete.
			foreach (var setupElement in Context.ModifiedEntities.OfType<SetupEntity>().ToList())
			{
				Context.RemoveModified(setupElement);
				Embed(operationUnit, Factory.NewModifyOperation(operationUnit, setupElement));
			}

			// Technical points are handled after setup entities, by the same remove-then-embed
			// steps.
			foreach (var technicalPoint in Context.ModifiedEntities.OfType<TechnicalPoint>().ToList())
			{
				Context.RemoveModified(technicalPoint);
				Embed(operationUnit, Factory.NewModifyOperation(operationUnit, technicalPoint));
			}

			// Runs after both loops, once the setup entities and technical points have left the
			// modified list.
			Context.Remove(operationUnit);
		}

		/// <summary>
		/// Finalizes the specified operation unit.
		/// </summary>
		/// <param name="operationUnit">The operation unit.</param>
		protected override void Finalize(OperationUnit operationUnit)
		{
			// The test covers both removed and modified entities. A TechnicalPoint in either adds
			// back the UpdateAll bits, undoing any of them cleared earlier through
			// ModifyLiveUpdateFlags.
			if (Context.RemovedEntities.Concat(Context.ModifiedEntities).OfType<TechnicalPoint>().Any())
			{
				liveUpdateFlags |= OperationLiveUpdateFlags.UpdateAll;
			}
		}

		/// <summary>
		/// Modifies the live update flags.
		/// </summary>
		/// <param name="addFlags">The flags to add.</param>
		/// <param name="removeFlags">The flags to remove.</param>
		protected void ModifyLiveUpdateFlags(OperationLiveUpdateFlags addFlags, OperationLiveUpdateFlags removeFlags)
		{
			// Clearing comes before adding, so a flag named in both arguments ends up set. For
			// example, with flags A|B, removing B and adding C leaves A|C.
			liveUpdateFlags &= ~removeFlags;
			liveUpdateFlags |= addFlags;
		}

		/// <summary>
		/// Publishes the delete feedback unless feedback is suppressed.
		/// </summary>
		/// <param name="operationUnit">The operation unit.</param>
		protected override void Prepare(OperationUnit operationUnit)
		{
			if (!SuppressFeedback)
			{
				var operationContext = Context;

				// The lists are copied with ToList, so the feedback keeps the entities as they
				// stood at this point even if the context changes later.
				var sendFeedback = new DeleteFeedback(Context)
				{
					RemovedEntities = operationContext.RemovedEntities.ToList(),
					ModifiedEntities = operationContext.ModifiedEntities.ToList(),
				};

				PublishFeedback(sendFeedback);
			}
		}

		/// <summary>
		/// Puts the deleted entity back into the semantic file.
		/// </summary>
		/// <param name="deletedEntity">Specifies the deleted entity.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "deletedEntity has been verified")]
		protected void PushBack(IEntity deletedEntity)
		{
			Context.PushBack(deletedEntity);
		}
	}
}
