/*
 * Applies batch deletes and batch upserts to a document's perspective. Both actions check the
 * caller's access control context for each entity type. They hold a lock on the perspective while
 * reading the catalog and building operations, then hand the whole list to Execute as one single
 * or composite operation. Delete accepts entities or string ids; put creates transient entities
 * and modifies persisted ones against their stored copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Microsoft.ApplicationInsights;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;



namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    [ApiController]
    [Route("api/v{version:ApiVersion}/Documents/{documentId}/Data/[controller]")]
    public sealed class BatchController : WebApiController
    {
        private readonly IResourceManager<IAccessControlContext> accessControlManager;
        private readonly ILogger<BatchController> logger;
        private readonly IResourceManager<IPerspective> resourceManager;

        public BatchController(ILogger<BatchController> logger, IResourceManager<IPerspective> resourceManager
            , IResourceManager<IAccessControlContext> accessControlManager)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
            this.accessControlManager =
                accessControlManager ?? throw new ArgumentNullException(nameof(accessControlManager));
        }



        /// <summary>
        /// The body mixes entity objects and string ids, and items of any other type are ignored.
        /// Entity items are checked before the document is looked up, so a bad entity returns 400
        /// or 401 even when the document does not exist.
        /// </summary>
        [HttpDelete]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult BatchDelete(string documentId, [FromBody] object[] entities)
        {
            if (entities == null)
                return BadRequest("Body required.");

            var operations = new List<Operation>(entities.Length);
            if (!TryGetAccessControlContext(this.accessControlManager, out var accessControlContext))
                return Unauthorized("No valid license found. Please authenticate again.");
            foreach (var entity in entities.OfType<Entity>())
            {
                // One transient entity rejects the whole batch, and because no operation has run
                // yet, nothing is partly deleted.
                if (entity.IsTransient()) return BadRequest("Deleting transient entity is not permitted");
                if (!accessControlContext.CanAccess(Request, entity.GetType()))
                    return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(entity)}.");
                operations.Add(Operation.Factory.NewDeleteOperation(entity));
            }

            if (!resourceManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                // String ids are deduplicated so each one is loaded once. A return from inside
                // this block disposes the read scope and releases the lock.
                var ids = entities.OfType<string>().ToHashSet();
                if (ids.Count > 0)
                    using (var catalogState = perspective.Catalog.BeginRead())
                    {
                        foreach (var entity in catalogState.GetMany<Entity, string>(ids))
                        {
                            if (!accessControlContext.CanAccess(Request, entity.GetType()))
                                return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(entity)}.");
                            operations.Add(Operation.Factory.NewDeleteOperation(entity));
                        }
                    }

                // Example: a body holding only ids that load no entities, or only numbers, leaves
                // the list empty and returns 404 instead of executing an empty operation.
                if (operations.Count == 0) return NotFound("No entities to delete found.");
                Execute(perspective, Operation.Factory.NewSingleOrCompositeOperation(operations));
            }

            return NoContent();
        }

        /// <summary>
        /// Transient entities become create operations, and persisted ones become modify operations
        /// against their stored copies. A persisted entity whose id loads nothing gets no operation
        /// and causes no error.
        /// </summary>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult BatchPut(string documentId, [FromBody] object[] entities)
        {
            if (entities == null)
                return BadRequest("Body required.");

            if (!this.resourceManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            if (!TryGetAccessControlContext(this.accessControlManager, out var accessControlContext))
            {
                return Unauthorized("No valid license found. Please authenticate again.");
            }

            lock (perspective)
            {
                var operations = new List<Operation>(entities.Length);
                var targetIds = new StringIdSet();
                var givenEntities = entities.OfType<Entity>().ToArray();
                var targetItems = new List<DomainObjectItem<Entity>>(3 * givenEntities.Length);
                foreach (var entity in givenEntities)
                {
                    if (!accessControlContext.CanAccess(Request, entity.GetType()))
                        return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(entity)}.");

                    // A persisted entity is only collected by id here, so its stored copy is
                    // loaded in the same catalog read as the references of new entities.
                    if (!entity.IsTransient())
                    {
                        targetIds.Add(entity.Id);
                        continue;
                    }

                    // For a new entity, its flattened object graph is searched for persisted
                    // entities it refers to, excluding the root itself.
                    targetItems.AddRange(DomainObject.FlattenDomainObject<Entity>(true, entity).Where(item =>
                        !ReferenceEquals(entity, item.Value) && !item.Value.IsTransient()));
                }

                targetIds.AddRange(targetItems.Select(item => item.Value.Id));
                EntityDictionary<Entity, Entity> dbIndex;
                // With no ids, the catalog read is skipped and an empty index keeps the later
                // lookups valid.
                if (targetIds.Count > 0)
                {
                    using (var catalogState = perspective.Catalog.BeginRead())
                    {
                        dbIndex = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(catalogState.GetMany<Entity, string>(targetIds), e => e);
                    }

                    // Each nested reference is pointed at the stored instance through SetValue; a
                    // reference whose entity is not stored keeps the client's object.
                    foreach (var item in targetItems)
                    {
                        if (dbIndex.TryGetValue(item.Value, out var dbEntity))
                            item.SetValue(dbEntity);
                    }
                }
                else
                {
                    dbIndex = new EntityDictionary<Entity, Entity>();
                }

                // Example: new A referring to stored "b1", plus persisted C "c1", reads {c1, b1}
                // once and yields Create(A) and Modify(stored c1, C).
                foreach (var entity in givenEntities)
                {
                    if (entity.IsTransient())
                        operations.Add(Operation.Factory.NewCreateOperation(entity));
                    else if (dbIndex.TryGetValue(entity, out var dbEntity))
                        operations.Add(Operation.Factory.NewModifyOperation(dbEntity, entity));
                }

                Execute(perspective, Operation.Factory.NewSingleOrCompositeOperation(operations));
            }

            return NoContent();
        }
    }
}
