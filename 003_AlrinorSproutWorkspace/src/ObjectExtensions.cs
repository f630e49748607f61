/*
 * Tests for or fetches a domain object held either directly or behind an IObjectReference.
 */
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace;

public static class ObjectExtensions
{
    public static T? TryGetObject<T>(this object obj)
        where T : class, IMetadataProvider
    {
        if (obj is T source)
        {
            return source;
        }

        return obj is IObjectReference objectReference ? ObjectReferenceExtensions.TryGetObject<T>(objectReference) : null;
    }

    public static Boolean IsDomainObject<T>(this Object obj)
    {
        if (obj is T)
        {
            return true;
        }

        // For a reference, only its LeafType is checked, so a leaf of T or of any type derived
        // from T counts without resolving the object.
        return obj is IObjectReference objectReference && typeof(T).IsAssignableFrom(objectReference.LeafType);
    }

    public static IEntity? TryGetEntity(this Object obj)
    {
        return obj.TryGetObject<IEntity>();
    }
}
