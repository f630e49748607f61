/*
 * A serializable hash set of reference-type metadata providers, with no members of its own.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;

    using Alrinor.Sprout.Model;

    [Serializable]
    public sealed class EntitySet<T> : HashSet<T> where T : class, IMetadataProvider
    {
    }
}
