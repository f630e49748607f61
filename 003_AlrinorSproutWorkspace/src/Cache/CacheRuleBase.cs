/*
 * Base for cache rules that hold a query cache and use a predicate over changed entity types to
 * decide whether to drop their data. Clear(changedTypes) goes through ShouldClear, which checks
 * its input and runs ClearPredicate. On true it calls the abstract parameterless Clear that each
 * subclass implements.
 */
using System;

using Alrinor.Sprout.Model.Cache;

namespace Alrinor.Sprout.Workspace.Cache
{

    [Serializable]
    internal abstract class CacheRuleBase : ICacheRule
    {
        /// <summary>
        /// Marked non-serialized, so this field is not written out with the rule and is null after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private readonly QueryCache queryCache;

        protected CacheRuleBase(QueryCache queryCache)
        {
            this.queryCache = queryCache;
        }

        protected CacheRuleBase(QueryCache queryCache, Func<Type[], bool> clearPredicate)
        {
            this.queryCache = queryCache;
            this.ClearPredicate = clearPredicate;
        }

        protected Func<Type[], bool> ClearPredicate { get; set; }

        protected QueryCache QueryCache
        {
            get
            {
                return this.queryCache;
            }
        }

        /// <summary>
        /// Clears the cache if needed.
        /// </summary>
        public virtual bool Clear(params Type[] changedTypes)
        {
            if (this.ShouldClear(changedTypes))
            {
                this.Clear();
                return true;
            }
            return false;
        }

        internal bool ShouldClear(params Type[] changedTypes)
        {
            if (changedTypes is null)
                throw new ArgumentNullException("changedTypes");

            // A subclass that passes no predicate must assign one before Clear(changedTypes) is
            // called, or this throws.
            if (this.ClearPredicate is null)
                throw new InvalidOperationException("Clear predicate has not been set.");

            return this.ClearPredicate(changedTypes);
        }

        public abstract bool IsCreated { get; }

        public bool IsDerived { get; protected set; }

        public abstract void Clear();

        public abstract void Preload();
    }
}
