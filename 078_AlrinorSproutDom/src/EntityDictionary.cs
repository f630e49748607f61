namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents a dictionary with a key that is derived from a <see cref="IMetadataProvider"/> instance and that is a reference class.
    /// </summary>
    /// <typeparam name="TKey">The type of the dictionary key; must be a reference class of type <see cref="IMetadataProvider"/>.</typeparam>
    /// <typeparam name="TValue">The type of the dictionary value; this generic type argument may be of any type (including <see langword="null"/>).</typeparam>
    [Serializable]
    public sealed class EntityDictionary<TKey, TValue> : Dictionary<TKey, TValue>
        where TKey : class, IMetadataProvider
    {
    }
}
