using System;

namespace Alrinor.Sprout.Persistence.Cache
{
    /// <summary>
    /// Cache rule contract.
    /// </summary>
    public interface ICacheRule
    {
        /// <summary>
        /// Clears the cache rule.
        /// </summary>
        void Clear();

        /// <summary>
        /// Clears the types affected by the rule.
        /// </summary>
        bool Clear(params Type[] changedTypes);
    }
}
