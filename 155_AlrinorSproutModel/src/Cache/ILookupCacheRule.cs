using System;
using System.Collections;

namespace Alrinor.Sprout.Model.Cache
{
    /// =================================== CLASS DOCUMENT ===================================
    /// <summary>
    /// Cache rule for "look up lists", which are cached to make them (re)usable.
    /// </summary>
    /// <remarks>
    /// 	It is queried using a key, the return type is fixed and dependent on the value type.
    /// </remarks>
    public interface ILookupCacheRule : ICacheRule
    {
        /// <summary>
        /// Gets a value indicating whether this instance is derived.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is derived; otherwise, <c>false</c>.
        /// </value>
        bool IsDerived { get; }

        /// <summary>
        /// Gets the type of the key.
        /// </summary>
        /// <value>
        /// The type of the key.
        /// </value>
        Type KeyType { get; }

        /// <summary>
        /// Gets the type of the inner value.
        /// </summary>
        /// <value>
        /// The type of the inner value.
        /// </value>
        Type ValueType { get; }

        /// <summary>
        /// Gets the <see cref="System.Object" /> with the specified key.
        /// </summary>
        object this[object key] { get; }

        /// <summary>
        /// Gets the number of elements cached.
        /// </summary>
        int GetCount();

        /// <summary>
        /// Gets the keys.
        /// </summary>
        /// <returns>A list of keys</returns>
        IEnumerable GetKeys();

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns>A list of values</returns>
        IEnumerable GetValues();
    }
}
