/*
 * Exposes a document's data over HTTP: entities are read, created, updated, deleted and reloaded,
 * persistence settings are read and stored, and kernel results are extracted. Every action follows
 * the same steps. It validates its input and checks access, resolves the document's perspective by
 * id, then does its work inside a lock on that perspective. Route type names are resolved against
 * four static, case-insensitive tables that the static constructor fills once by reflection. These
 * tables hold getters for the query cache's properties, loaders and storers for settings types,
 * and result extractors. Writes pass operations from Operation.Factory to Execute, while reads
 * open a catalog read unit and dispose it before returning.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.WebApi.Configuration;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    /// <summary>
    /// The document id comes from the route prefix, and the optional entityType segment names a
    /// query cache property, a settings schema id or a result schema id.
    /// </summary>
    [ApiController]
    [Route("api/v{version:ApiVersion}/Documents/{documentId}/Data")]
    public sealed class EntitiesController : WebApiController
    {
        #region 公开构造函数

        /// <summary>
        /// All three dependencies are required; a null argument throws ArgumentNullException at
        /// construction.
        /// </summary>
        public EntitiesController(ILogger<EntitiesController> logger, IResourceManager<IPerspective> perspectiveManager,
            IResourceManager<IAccessControlContext> accessControlManager)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.accessControlManager = accessControlManager ?? throw new ArgumentNullException(nameof(accessControlManager));
            this.perspectiveManager = perspectiveManager ?? throw new ArgumentNullException(nameof(perspectiveManager));
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// The checks run in this order: id, access, known type name, then document. A known type
        /// whose cache rule is not a collection rule falls through to the final 400.
        /// </summary>
        [HttpDelete]
        [Route("{entityType}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public IActionResult Delete(string documentId, string entityType, [FromQuery] string id)
        {
            // An empty id is rejected before access is checked, so it yields 400 even for callers
            // who would be denied.
            if (string.IsNullOrEmpty(id))
            {
                return BadRequest("Empty or invalid entity id.");
            }

            // A denied caller gets 401 with the HTTP method and type name in the message.
            if (!CanAccess(entityType))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {entityType}.");
            }

            // Only names of IQueryCache properties are accepted here, compared ignoring case;
            // settings and result names are unknown to this action.
            if (!QueryCacheRuleGetters.TryGetValue(entityType, out var queryFactory))
            {
                return BadRequest($"Unknown query {entityType}");
            }

            if (!this.perspectiveManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            // Locking the perspective instance serializes this work with any other code that locks
            // the same instance, including every action in this controller.
            lock (perspective)
            {
                // The collection rule's ValueType decides which entity type the catalog is asked
                // for, so the id is looked up within that type only.
                if (queryFactory(perspective.QueryCache) is ICollectionCacheRule result)
                {
                    Entity entity;
                    // The read unit is disposed before Execute runs, so the delete operation is
                    // not issued inside the read.
                    using (ICatalogOperationUnit unit = perspective.Catalog.BeginRead())
                    {
                        // The catalog returns object; a missing id casts to null and is reported
                        // as 404 below.
                        entity = (Entity) unit.Get(result.ValueType, id);
                    }

                    if (entity is null)
                    {
                        return NotFound($"Entity {id} not found.");
                    }

                    Execute(perspective, Operation.Factory.NewDeleteOperation(entity));
                    return NoContent();
                }
            }

            return BadRequest($"Not supported entity type {entityType}");
        }

        /// <summary>
        /// Deletes the entity carried in the body. The body must deserialize to an Entity, because
        /// the cast below throws for any other type instead of returning 400.
        /// </summary>
        [HttpDelete]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public IActionResult Delete(string documentId, [FromBody] object? entity)
        {
            if (entity is null)
            {
                return BadRequest("Body required.");
            }

            var e = (Entity) entity;
            // Entities reported as transient are rejected, since they have no stored counterpart.
            // A non-transient body instance is handed straight to the delete operation without
            // first being read from the catalog.
            if (e.IsTransient())
            {
                return BadRequest("Deleting transient entity is not permitted");
            }

            // Access is checked against the body's runtime type rather than a route string.
            if (!CanAccess(entity.GetType()))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(e)}.");
            }

            if (!this.perspectiveManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                Execute(perspective, Operation.Factory.NewDeleteOperation(e));
            }

            return NoContent();
        }

        /// <summary>
        /// Despite being a POST, this action only reads. The body is the query argument: a string
        /// id for collection rules, a key for lookup rules, or a Result or result id for result
        /// getters.
        /// </summary>
        [HttpPost]
        [Route("{entityType}")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public ActionResult<object?> Get(string documentId, string entityType, [FromBody] object? entity)
        {
            if (string.IsNullOrEmpty(entityType))
            {
                return BadRequest("Empty or invalid entity type");
            }

            if (!CanAccess(entityType))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {entityType}.");
            }

            if (entity is null)
            {
                return BadRequest("Body required.");
            }

            // When the name matches a query cache property, the short-circuit skips the
            // ResultGetter lookup and resultGetter stays null, so the query cache wins a name
            // found in both tables.
            Func<IPerspective, IResult, object>? resultGetter = null;
            if (!QueryCacheRuleGetters.TryGetValue(entityType, out var queryFactory) &&
                !ResultGetter.TryGetValue(entityType, out resultGetter))
            {
                return BadRequest($"Unknown query {entityType}");
            }

            if (!this.perspectiveManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                if (queryFactory != null)
                {
                    // The factory receives the cache as object and returns that property's current
                    // value.
                    object query = queryFactory(perspective.QueryCache);

                    if (query is ICollectionCacheRule entitiesProperty)
                    {
                        // Rules are built lazily; Preload fills the rule before its first read.
                        if (!entitiesProperty.IsCreated)
                        {
                            entitiesProperty.Preload();
                        }

                        // A string body selects one entity by id. Any other body returns the whole
                        // collection through EvaluateExpression.
                        if (entity is string id)
                        {
                            return (object)entitiesProperty.Find(id);
                        }

                        return this.EvaluateExpression(entitiesProperty.Entities);
                    }

                    if (query is ILookupCacheRule lookup)
                    {
                        if (!lookup.IsCreated)
                        {
                            lookup.Preload();
                        }

                        // The body itself is the lookup key. Collection values are enumerated as
                        // objects before evaluation, and non-collection values are returned
                        // unchanged.
                        object value = lookup[entity];
                        if (value is ICollection collection)
                        {
                            return this.EvaluateExpression(collection.OfType<object>());
                        }

                        return value;
                    }
                }

                // This branch is reached only when the name matched no query cache property,
                // because otherwise resultGetter was never looked up.
                if (resultGetter != null)
                {
                    Result? result = null;

                    // The body's Result is used only for its Id, because the result is re-read
                    // from the cache below. For example, body "r1" leads to Find("r1"), while a
                    // Result with an empty Id leads to null and then 404.
                    if (entity is Result re)
                    {
                        result = re;
                    }

                    string? id = entity as string ?? result?.Id;
                    result = string.IsNullOrEmpty(id) ? null : perspective.QueryCache.Results.Find(id!);

                    if (result is null)
                    {
                        return NotFound($"Result {id} not found.");
                    }

                    return resultGetter(perspective, result);
                }
            }

            return BadRequest($"Not supported entity type {entityType}");
        }

        /// <summary>
        /// Reads by type name with an optional id from the query string. Unlike the POST form, this
        /// action also serves settings, but it rejects lookup rules, which need a key in the body.
        /// </summary>
        [HttpGet]
        [Route("{entityType}")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public ActionResult<object> Get(string documentId, string entityType, [FromQuery] string? id)
        {
            if (string.IsNullOrEmpty(entityType))
            {
                return BadRequest("Empty or invalid entity type");
            }

            if (!CanAccess(entityType))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {entityType}.");
            }

            Func<IPerspective, object>? settingsGetter = null;
            Func<IPerspective, IResult, object>? resultGetter = null;
            // The three tables are tried in order and the first match wins: query cache property,
            // then settings schema, then result schema.
            if (!QueryCacheRuleGetters.TryGetValue(entityType, out var queryFactory) &&
                !SettingsGetter.TryGetValue(entityType, out settingsGetter) &&
                !ResultGetter.TryGetValue(entityType, out resultGetter))
            {
                return BadRequest($"Unknown query {entityType}");
            }

            if (!this.perspectiveManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                if (queryFactory != null)
                {
                    object query = queryFactory(perspective.QueryCache);
                    if (query is ICollectionCacheRule entitiesProperty)
                    {
                        if (!entitiesProperty.IsCreated)
                        {
                            entitiesProperty.Preload();
                        }

                        // With an id, a single Find result is returned, which may be null. Without
                        // one, the whole collection is evaluated.
                        if (!string.IsNullOrEmpty(id))
                        {
                            return (object)entitiesProperty.Find(id);
                        }

                        return this.EvaluateExpression(entitiesProperty.Entities);
                    }

                    if (query is ILookupCacheRule)
                    {
                        return BadRequest($"Not supported {entityType}, use HTTP POST");
                    }
                }

                // Settings loaders ignore the id and read from the perspective's catalog.
                if (settingsGetter != null)
                {
                    return settingsGetter(perspective);
                }

                if (resultGetter != null)
                {
                    // Results can only be fetched one at a time, so an id is mandatory.
                    if (string.IsNullOrEmpty(id))
                    {
                        return BadRequest("Missing result identifier");
                    }

                    Result? result = perspective.QueryCache.Results.Find(id!);

                    if (result is null)
                    {
                        return NotFound($"Result {id} not found.");
                    }

                    return resultGetter(perspective, result);
                }
            }

            return BadRequest($"Not supported {entityType}");
        }

        /// <summary>
        /// Accepts any DomainObject. Entities go through CreateOrUpdate, and PersistenceSettings go
        /// through the storer registered under the schema id of their runtime type.
        /// </summary>
        [HttpPut]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public ActionResult<object> Put(string documentId, [FromBody] object? entity)
        {
            if (entity is null)
            {
                return BadRequest("Body required.");
            }

            // A body that is not a DomainObject fails this cast with an exception rather than a
            // 400.
            var de = (DomainObject) entity;
            if (!CanAccess(de.GetType()))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(de)}.");
            }

            if (!this.perspectiveManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                switch (de)
                {
                    case Entity e:
                        // A create sets the status to 201; an update keeps the default 200. Either
                        // way the body carries the entity.
                        Entity r = CreateOrUpdate(perspective, e, out bool created);
                        if (created)
                        {
                            Response.StatusCode = StatusCodes.Status201Created;
                        }

                        return r;
                    case PersistenceSettings s:
                        // Settings types skipped by the static constructor because their schema id
                        // is empty have no storer and end in the 400 below.
                        string name = GetSchemaId(de.GetType());
                        if (!SettingsSetter.TryGetValue(name, out var setter))
                        {
                            return BadRequest($"Unknown settings {name}");
                        }

                        return setter(perspective, s);
                }
            }

            // Reached by DomainObjects that are neither Entity nor PersistenceSettings.
            return BadRequest($"Invalid body {de.GetType()}.");
        }

        /// <summary>
        /// Returns the stored copy of the body entity, found by runtime type and id; the body's
        /// field values are discarded.
        /// </summary>
        [HttpPost("refresh")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        public ActionResult<object> Refresh(string documentId, [FromBody] object? entity)
        {
            if (entity is null)
            {
                return BadRequest("Body required.");
            }

            var e = (Entity) entity;
            if (e.IsTransient())
            {
                return BadRequest("Reload transient entity is not permitted");
            }

            if (!CanAccess(entity.GetType()))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(e)}.");
            }

            if (!this.perspectiveManager.TryGetResource(documentId, out var perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                using (ICatalogOperationUnit unit = perspective.Catalog.BeginRead())
                {
                    // The body variable is reused for the catalog result, so null here means
                    // nothing is stored under that id.
                    entity = unit.Get(e.GetType(), e.Id);
                }

                if (entity is null)
                {
                    return NotFound($"Entity {e.Id} not found.");
                }
            }

            return entity;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Transient entities are created, and any other entity is applied as a modification of its
        /// stored counterpart. The method returns the incoming entity in both cases, not the stored
        /// instance.
        /// </summary>
        private static Entity CreateOrUpdate(IPerspective perspective, Entity entity, out bool created)
        {
            if (entity.IsTransient())
            {
                // Collects the nested entities, other than the root, that are not transient.
                // Before the create, references to already stored entities are swapped for the
                // catalog's instances. For example, a new entity whose body embeds an existing
                // entity "a" ends up referencing the catalog's "a".
                List<DomainObjectItem<Entity>> fl = DomainObject.FlattenDomainObject<Entity>(true, entity)
                    .Where(item => !ReferenceEquals(entity, item.Value) && !item.Value.IsTransient()).ToList();
                if (fl.Count > 0)
                {
                    using (ICatalogOperationUnit unit = perspective.Catalog.BeginRead())
                    {
                        EntityDictionary<Entity, Entity> el =
                            Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(unit.GetMany<Entity, string>(fl.Select(item => item.Value.Id)), e => e);
                        foreach (DomainObjectItem<Entity> item in fl)
                        {
                            if (el.TryGetValue(item.Value, out Entity? actual))
                            {
                                item.SetValue(actual);
                            }
                        }
                    }
                }

                // The create operation receives the root after the nested references were
                // replaced.
                Execute(perspective, Operation.Factory.NewCreateOperation(entity));
                created = true;
            }
            else
            {
                Entity actual;
                using (ICatalogOperationUnit unit = perspective.Catalog.BeginRead())
                {
                    // The stored instance is found by runtime type and id. A missing one throws
                    // InvalidOperationException, which leaves Put as an exception rather than an
                    // HTTP status.
                    actual = (Entity) unit.Get(entity.GetType(), entity.Id)!;
                    if (actual is null)
                    {
                        throw new InvalidOperationException("Entity does not exists " + entity.Id);
                    }
                }

                // The modify operation receives both the stored instance and the incoming values.
                Execute(perspective, Operation.Factory.NewModifyOperation(actual, entity));
                created = false;
            }

            return entity;
        }

        /// <summary>
        /// Access is denied whenever no access control context can be obtained.
        /// </summary>
        private bool CanAccess(string entityType)
        {
            return TryGetAccessControlContext(this.accessControlManager, out IAccessControlContext context) &&
                   context.CanAccess(Request, entityType);
        }

        /// <summary>
        /// Type-based overload, used by the actions that take an entity from the body.
        /// </summary>
        private bool CanAccess(Type entityType)
        {
            return TryGetAccessControlContext(this.accessControlManager, out IAccessControlContext context) &&
                   context.CanAccess(Request, entityType);
        }

        #endregion

        #region 常量、变量

        /// <summary>
        /// Keyed by IQueryCache property name; each getter receives the cache as object and returns
        /// the rule or value held by that property.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Func<object, object?>> QueryCacheRuleGetters;
        /// <summary>
        /// Keyed by the schema id of each registered result type; the delegate returns the typed
        /// result or null.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Func<IPerspective, IResult, object>> ResultGetter;
        /// <summary>
        /// Keyed by settings schema id; each loader reads settings of one PersistenceSettings type
        /// from the perspective's catalog.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Func<IPerspective, object>> SettingsGetter;
        /// <summary>
        /// Keyed by the same schema ids as SettingsGetter and filled in the same loop, so every
        /// readable settings type is also writable.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Func<IPerspective, object?, GenericSettings>> SettingsSetter;
        private readonly IResourceManager<IAccessControlContext> accessControlManager;
        private readonly ILogger logger;
        private readonly IResourceManager<IPerspective> perspectiveManager;

        #endregion

        /// <summary>
        /// Runs once before the type is first used. Any duplicate key throws NotSupportedException
        /// here, which makes the controller type unusable through TypeInitializationException.
        /// </summary>
        static EntitiesController()
        {
            // Ignoring case lets route values match table keys, for example "abc" matching a
            // property named "Abc". It also means two names differing only by case collide as
            // duplicates.
            QueryCacheRuleGetters = new ConcurrentDictionary<string, Func<object, object?>>(StringComparer.OrdinalIgnoreCase);
            ResultGetter =
                new ConcurrentDictionary<string, Func<IPerspective, IResult, object>>(StringComparer.OrdinalIgnoreCase);
            SettingsGetter = new ConcurrentDictionary<string, Func<IPerspective, object>>(StringComparer.OrdinalIgnoreCase);
            SettingsSetter =
                new ConcurrentDictionary<string, Func<IPerspective, object?, GenericSettings>>(StringComparer.OrdinalIgnoreCase);

            // GetProperties on an interface type lists only the properties declared on that
            // interface, not those inherited from its base interfaces.
            foreach (PropertyInfo property in typeof(IQueryCache).GetProperties())
            {
                if (!QueryCacheRuleGetters.TryAdd(property.Name, (Func<object, object?>) DelegateFactory.CreateGetter(property)))
                {
                    throw new NotSupportedException("Duplicated property names");
                }
            }

            // Both of these are generic method definitions, closed per settings type with
            // MakeGenericMethod below.
            MethodInfo loadGetterDefinition = typeof(SettingGovernor).GetMethod(
                nameof(SettingGovernor.LoadPersistenceSettings),
                new[] { typeof(IPersistenceCatalog) });

            MethodInfo setterDefinition = typeof(SettingGovernor).GetMethod(nameof(SettingGovernor.StorePersistenceSettings),
                BindingFlags.Static | BindingFlags.Public);

            // Only types listed by JsonConfiguration that derive from PersistenceSettings are
            // registered, and those with an empty schema id are skipped.
            foreach (Type t in JsonConfiguration.Types.Where(
                         t => typeof(PersistenceSettings).IsAssignableFrom(t)))
            {
                string name = GetSchemaId(t);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                MethodInfo getter = loadGetterDefinition.MakeGenericMethod(t);
                // The closed loader is called by reflection, with the perspective's catalog as its
                // only argument.
                if (!SettingsGetter.TryAdd(name, perspective => getter.Invoke(null, new[] { perspective.Catalog })))
                {
                    throw new NotSupportedException("Duplicated setting schema name");
                }

                MethodInfo setter = setterDefinition.MakeGenericMethod(t);
                // The storer is called with the catalog and the settings object, and its result is
                // cast to GenericSettings.
                if (!SettingsSetter.TryAdd(name, (perspective, settings) =>
                        (GenericSettings) setter.Invoke(null, new[] { perspective.Catalog, settings })!))
                {
                    throw new NotSupportedException("Duplicated setting schema name");
                }
            }

            MethodInfo resultGetterDefinition = typeof(ResultExtensions).GetMethod(nameof(ResultExtensions.TryGetResult),
                BindingFlags.Static | BindingFlags.Public);

            // Only these three result types can be extracted by name.
            foreach (Type t in new[]
                     {
                         typeof(GNSSKernelResultGroup),
                         typeof(AdjustmentKernelResult),
                         typeof(MvsKernelResult)
                     })
            {
                MethodInfo getter = resultGetterDefinition.MakeGenericMethod(t);
                if (!ResultGetter.TryAdd(GetSchemaId(t),
                        (perspective, result) =>
                        {
                            using ICatalogOperationUnit unit = perspective.Catalog.BeginRead();
                            // The third slot is TryGetResult's out parameter. Invoke writes the
                            // out value back into parameters[2], which is read after a true
                            // return. A false return yields null, and the read unit is disposed
                            // when the lambda exits.
                            object[] parameters = { result, unit, null! };
                            if ((bool) getter.Invoke(null, parameters))
                            {
                                return parameters[2];
                            }

                            return null!;
                        }))
                {
                    throw new NotSupportedException("Duplicated setting schema name");
                }
            }
        }
    }
}
