namespace Alrinor.Sprout.Workspace.Cache
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Cache;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Utility.Collections;
  using NLog;

  /// <summary>The query cache.</summary>
  public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
  {
    /// <summary>The provide.</summary>
    /// <typeparam name="T">The type.</typeparam>
    /// <returns>The entity collection.</returns>
    private IEntityCollection<T> Provide<T>()
      where T : Entity
    {
      // The whole lookup runs under one lock, so the preloaded, batch and fresh-query paths never
      // interleave for the same cache.
      lock (this.sync)
      {
        IEnumerable<T> entities;
        if (this.initialCollectionCacheRules != null && this.initialCollectionCacheRules.TryGetValue(typeof( T ), out ICollectionCacheRule rule))
        {
          // A preloaded rule is used only when it is itself a collection of T; otherwise lookup
          // falls through to the batch and query paths.
          if (rule is ICollection<T> entityCache)
          {
            // Once a preloaded collection serves the type, the type is dropped from the batch set,
            // so the bulk-fetched records for it are not consulted later.
            this.batchQueriedTypes.Remove(typeof( T ));
            entities = entityCache;
            // When no provide hook is set, the entities are wrapped as they are; with a hook, its
            // result is narrowed back to T with OfType, so items of other types are dropped.
            return this.provide?.Invoke(typeof( T ), entities).OfType<T>().ToEntityCollection() ?? entities.ToEntityCollection();
          }
        }
        // Batch data is used when T itself or any subtype of T was fetched in bulk, so asking for
        // a base type gathers every stored subtype's records.
        if (!this.IgnoreBatchQuery && (this.batchQueriedTypes.Contains(typeof( T )) || this.batchQueriedTypes.Any(type => typeof( T ).IsAssignableFrom(type))))
        {
          // Records are not filtered per item; each stored group whose key is T or a subtype is
          // taken whole and cast to T.
          entities = this.entities.Value.Where(pair => typeof( T ) == pair.Key || typeof( T ).IsAssignableFrom(pair.Key)).SelectMany(pair => pair.Value).Cast<T>();
          return this.provide?.Invoke(typeof( T ), entities).OfType<T>().ToEntityCollection() ?? entities.ToEntityCollection();
        }
        // Only when neither source has the type is a fresh query run, with its duration logged at
        // Info level.
        entities = Diagnostics.ExecuteAndLogTime(
          () => this.NewCache<T>(),
          string.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(30852), typeof( T )),
          QueryCache.Logger,
          LogLevel.Info);
        return this.provide?.Invoke(typeof( T ), entities).OfType<T>().ToEntityCollection() ?? entities.ToEntityCollection();
      }
    }

    /// <summary>Record the first time that a type has been achieved.</summary>
    /// <typeparam name="T">Derived entity type.</typeparam>
    /// <returns>Cache rule of all Derived entity type.</returns>
    private CollectionCacheRule<T> RegisterCollectionCacheRule<T>()
      where T : Entity
    {
      return this.RegisterRule(new CollectionCacheRule<T>(this, this.Provide<T>));
    }

    /// <summary>
    /// Record the first time that a derived type has been achieved.
    /// </summary>
    /// <param name="baseRule">The base rule.</param>
    /// <typeparam name="T">Derived entity type.</typeparam>
    /// <typeparam name="TBase">Base entity Type.</typeparam>
    /// <param name="isCreatedAware">Whether is created aware.</param>
    /// <returns>
    /// Cache rule of derived entity type.
    /// </returns>
    private CollectionCacheRule<T> RegisterCollectionCacheRule<T, TBase>(CollectionCacheRuleBase<TBase> baseRule, bool isCreatedAware = false)
      where T : Entity
      where TBase : Entity
    {
      // The derived type is recorded on the base rule before the derived rule is created, so the
      // base rule knows of T.
      baseRule.AddRelatedTypes(typeof( T ));
      return this.RegisterRule(new CollectionCacheRule<T>(this, () => baseRule.Cast<T>(isCreatedAware)));
    }

    /// <summary>Record the first time that a derived type with predicate has been achieved.</summary>
    /// <param name="baseRule">The base rule.</param>
    /// <param name="predicate">Proper condition of a derived type entity to judge.</param>
    /// <typeparam name="T">Derived entity type.</typeparam>
    /// <typeparam name="TBase">Base entity Type.</typeparam>
    /// <param name="isCreatedAware">Whether is created aware.</param>
    /// <returns>
    /// Cache rule of derived entity type with predicate.
    /// </returns>
    private CollectionCacheRule<T> RegisterCollectionCacheRule<T, TBase>(CollectionCacheRuleBase<TBase> baseRule, Func<T, bool> predicate, bool isCreatedAware = false)
      where T : Entity
      where TBase : Entity
    {
      baseRule.AddRelatedTypes(typeof( T ));
      return this.RegisterRule(new CollectionCacheRule<T>(this, () => baseRule.Cast(predicate, isCreatedAware)));
    }

    /// <summary>Record the first time that a entity type has been achieved.</summary>
    /// <param name="rule">Entity collection.</param>
    /// <param name="predicate">Proper condition of a derived type entity to judge.</param>
    /// <typeparam name="T">Entity type.</typeparam>
    /// <returns>Cache rule of derived entity type with predicate.</returns>
    private CollectionCacheRule<T> RegisterCollectionCacheRule<T>(IEnumerable<T> rule, Func<T, bool> predicate)
      where T : Entity
    {
      return this.RegisterRule(new CollectionCacheRule<T>(this, () => rule.Where(predicate).ToEntityCollection()));
    }

    /// <summary>Add a rule.</summary>
    /// <typeparam name="T">A CacheRule.</typeparam>
    /// <param name="rule">The rule.</param>
    /// <returns>The rule.</returns>
    private T RegisterRule<T>(T rule)
      where T : ICacheRule
    {
      this.rules.Add(rule);
      if (rule is ICollectionCacheRule collectionRule)
      {
        // TryAdd keeps the first rule for a value type; a later rule for the same type is still
        // added to the rule list but not to this map.
        this.collectionCacheRules.TryAdd(collectionRule.ValueType, collectionRule);
      }
      return rule;
    }
  }
}
