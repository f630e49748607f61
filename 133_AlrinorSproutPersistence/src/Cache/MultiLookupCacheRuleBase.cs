using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Runtime.CompilerServices;
namespace Alrinor.Sprout.Persistence.Cache
{
    /// <summary>
    ///     Multi lookup cache rule base.
    /// </summary>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Value type</typeparam>
    internal abstract class MultiLookupCacheRuleBase<TKey, TValue> : LookupCacheRuleBase<TKey, ISet<TValue>>,
        IMultiLookupCacheRule<TKey, TValue>
    {
        /// <summary>
        ///     Gets the key type of the cache rule if any.
        /// </summary>
        Type ILookupCacheRule.KeyType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return typeof (TKey); }
        }

        /// <summary>
        ///     Gets the value type of the cache rule if any.
        /// </summary>
        Type ILookupCacheRule.ValueType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return typeof (ISet<TValue>); }
        }

        /// <summary>
        /// Default clear predicate for single types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool DefaultMultiClearPredicate(Type[] types)
        {
            // A set is used so that each changed type is tested only once.
            HashSet<Type> changedTypes = new HashSet<Type>(types);

            // The rule is cleared when any changed type is assignable to SproutMetadataObject or
            // Entity.
            return DependentTypes().Any(
                f =>
                    {
                        return changedTypes.Any(
                            t =>
                                {
                                    return f.IsAssignableFrom(t);
                                });
                    });
        }
        /// <summary>
        /// Retrieves the cached value for the specified key.  If the value does not exist, it is created and added to the cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ISet<TValue> Get(TKey key)
        {
            return Lookup[key];
        }
        /// <summary>
        /// Specifies the dependent entity types for this rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static HashSet<Type> DependentTypes()
        {
            // A new set is built on every call, so callers cannot alter a shared instance.
            var types = new HashSet<Type>();
            types.Add(typeof (SproutMetadataObject));
            types.Add(typeof (Entity));
            return types;
        }
    }
}
