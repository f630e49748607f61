/*
 * Copies domain objects into instances of their metadata-declared bare type through one clone rule
 * registered on a private CloneFactory. The rule matches types assignable to DomainObject that
 * pass the optional predicate and have a bare type somewhere in their base-type chain. For each
 * property in that metadata, writable properties receive a recursively cloned value, while
 * read-only list, dictionary or other collection properties are filled item by item into the
 * collection the new instance already holds. A CloningContext's CloneMap lets an object seen
 * earlier in the same context return its earlier clone, and bare-type lookups are cached per type.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    public sealed class BareTypeCloneFactory
    {
        /// <summary>
        /// Holds the single bare-type rule; nested values and collection items are cloned through
        /// this same factory, so nested domain objects that match also become bare-type copies.
        /// </summary>
        private readonly CloneFactory bareTypeCloneFactory = new CloneFactory();

        public BareTypeCloneFactory()
            : this(null)
        {

        }

        /// <summary>
        /// A null predicate adds no filter, so every DomainObject type with a bare type in its
        /// chain matches.
        /// </summary>
        public BareTypeCloneFactory(Func<Type, bool> predicate)
        {
            bareTypeCloneFactory.RegisterCloneRule(
                t => (predicate == null || predicate(t))
                     && typeof(DomainObject).IsAssignableFrom(t)
                     && GetBareType(t) != null,
                (ctx, other) =>
                {
                    if (other == null)
                    {
                        return null;
                    }

                    object clone;

                    // An object already cloned in this context yields the same clone, so one
                    // source instance reached along two paths maps to one copy.
                    if (ctx.CloneMap.TryGetValue(other, out clone))
                    {
                        return clone;
                    }

                    var bareType = GetBareType(other.GetType());

                    var bareTypeClonable = bareType.BareType;

                    // The clone's type is the bare type from metadata, not the source's runtime
                    // type, and it is created through CloneFactory.Default rather than this
                    // factory.
                    clone = CloneFactory.Default.CreateInstance(bareTypeClonable);

                    foreach (var property in bareType.Properties.Values)
                    {
                        var value = property.Get(other);

                        // Read-only properties cannot be replaced, so items are added to the
                        // collection returned by the getter on the new instance; a null source
                        // value is skipped.
                        if (!property.IsWritable)
                        {
                            if (value != null)
                            {
                                if (property.IsList())
                                {
                                    var cloneCollection = (IList)property.Get(clone);

                                    if (value is IEnumerable source)
                                    {
                                        // Any exception stops the copy silently: items added
                                        // before it stay, and the rest are left out.
                                        try
                                        {
                                            foreach (var item in source)
                                            {
                                                cloneCollection.Add(bareTypeCloneFactory.Clone(ctx, item));
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else if (property.IsDictionary())
                                {
                                    var cloneCollection = (IDictionary)property.Get(clone);

                                    if (value is IDictionary source)
                                    {
                                        try
                                        {
                                            foreach (DictionaryEntry item in source)
                                            {
                                                cloneCollection.Add(
                                                    bareTypeCloneFactory.Clone(ctx, item.Key),
                                                    bareTypeCloneFactory.Clone(ctx, item.Value));
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else if (property.IsCollection())
                                {
                                    if (value is IEnumerable source)
                                    {
                                        // For collections that are neither IList nor IDictionary,
                                        // an add delegate for the property's declared type is
                                        // obtained; the clear delegate is requested but not called
                                        // here.
                                        Action<object, object> addMethod = null;
                                        Action<object> clearMethod = null;

                                        DelegateFactory.GetCollectionAddAndClearMethods(
                                            property.PropertyType,
                                            ref addMethod,
                                            ref clearMethod);

                                        var cloneCollection = (IEnumerable)property.Get(clone);

                                        try
                                        {
                                            foreach (var item in source)
                                            {
                                                addMethod(cloneCollection, bareTypeCloneFactory.Clone(ctx, item));
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A failure while cloning or setting the value is ignored, leaving
                            // that property as the new instance was constructed.
                            try
                            {
                                property.Set(clone, bareTypeCloneFactory.Clone(ctx, value));
                            }
                            catch
                            {
                            }
                        }
                    }

                    // The clone is recorded only after its properties are filled; TryAdd keeps any
                    // entry already present for this source.
                    ctx.CloneMap.TryAdd(other, clone);

                    return clone;
                });
        }

        /// <summary>
        /// Returns null when the clone is not a T, because the cast uses 'as'.
        /// </summary>
        public T CreateBareTypeClone<T>(object obj)
            where T : class
        {
            return CreateBareTypeClone(obj) as T;
        }

        public object CreateBareTypeClone(object obj)
        {
            // Each call gets a fresh context, so clones are not shared between separate calls.
            return CreateBareTypeClone(new CloningContext(), obj);
        }

        public object CreateBareTypeClone(CloningContext cloningContext, object obj)
        {
            // Null input returns null without reaching the clone rule.
            if (obj == null)
            {
                return null;
            }

            return bareTypeCloneFactory.Clone(cloningContext, obj);
        }
        /// <summary>
        /// Types with no bare type are cached as null too, so the base-type walk runs once per
        /// type.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, MetadataObject> BareTypeCache = new ConcurrentDictionary<Type, MetadataObject>();

        private static MetadataObject GetBareType(Type type)
        {
            return BareTypeCache.GetOrAdd(type, t =>
            {
                // For C : B : DomainObject, C is checked, then B; DomainObject itself is never
                // checked, and the first metadata with a BareType wins.
                while (t != null && t != typeof(DomainObject))
                {
                    var metadata = TypeMetadataProvider.Instance.GetMetadataForType(t);

                    if (metadata?.BareType != null)
                    {
                        return metadata;
                    }

                    t = t.BaseType;
                }

                return null;
            });
        }
    }
}
