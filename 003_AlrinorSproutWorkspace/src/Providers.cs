namespace Alrinor.Sprout.Workspace
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq.Expressions;
    using System.Reflection;

    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents the base class for <see cref="IObjectProvider"/> implementations.
    /// </summary>
    public abstract class ObjectProvider
    {
        /// <summary>
        /// Compiled constructor delegates are cached per runtime type, so reflection and expression
        /// compilation run once per type rather than on every call.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Func<Identifyable, IObjectProvider>> IdentifyableObjectProviderFactory =
            new ConcurrentDictionary<Type, Func<Identifyable, IObjectProvider>>();

        /// <summary>
        /// One parameter expression is shared by every compiled lambda for identifyables; the
        /// expression tree is not bound to a single call.
        /// </summary>
        private static readonly ParameterExpression IdentifyableReferenceParameter = Expression.Parameter(typeof(Identifyable));

        private static readonly ConcurrentDictionary<Type, Func<IObjectReference, IObjectProvider>> ObjectReferenceObjectProviderFactory =
            new ConcurrentDictionary<Type, Func<IObjectReference, IObjectProvider>>();

        private static readonly ParameterExpression ObjectReferenceParameter = Expression.Parameter(typeof(IObjectReference));

        /// <summary>
        /// Creates a new <see cref="ObjectProvider{T}"/> based upon the given object.
        /// </summary>
        /// <typeparam name="T">The generic type of the object.</typeparam>
        /// <param name="object">
        /// The object to be provided.
        /// </param>
        /// <returns>
        /// A <see cref="ObjectProvider{T}"/>.
        /// </returns>
        public static ObjectProvider<T> Create<T>(T @object)
        {
            return new ObjectProvider<T>(@object);
        }

        /// <summary>
        /// Creates a new <see cref="ObjectProvider{T}"/> based upon the given object reference.
        /// </summary>
        /// <typeparam name="TRoot">The generic typed of the object reference's root type.</typeparam>
        /// <typeparam name="TLeaf">The generic typed of the object reference's leaf type.</typeparam>
        /// <param name="objectReference">
        /// The object to be provided.
        /// </param>
        /// <returns>
        /// A <see cref="ObjectProvider{T}"/>.
        /// </returns>
        public static ObjectProvider<TLeaf> Create<TRoot, TLeaf>(ObjectReference<TRoot, TLeaf> objectReference)
            where TRoot : Identifyable
        {
            return new ObjectProvider<TLeaf>(objectReference);
        }

        /// <summary>
        /// Creates a new <see cref="ObjectProvider{T}"/> based upon the given root and object reference pair to be provided.
        /// </summary>
        /// <typeparam name="TRoot">The generic typed of the object reference's root type.</typeparam>
        /// <typeparam name="TLeaf">The generic typed of the object reference's leaf type.</typeparam>
        /// <param name="root">
        /// The root to navigate the object reference.
        /// </param>
        /// <param name="objectReference">
        /// The object to be provided.
        /// </param>
        /// <returns>
        /// A <see cref="ObjectProvider{T}"/>.
        /// </returns>
        public static ObjectProvider<TLeaf> Create<TRoot, TLeaf>(TRoot root, ObjectReference<TRoot, TLeaf> objectReference)
            where TRoot : Identifyable
        {
            return new ObjectProvider<TLeaf>(root, objectReference);
        }

        /// <summary>
        /// Creates a new object provider from an identifyable.
        /// </summary>
        /// <param name="identifyable">The identifyable (e.g. job) to create the provider for.</param>
        /// <returns>A new object provider for the given identifyable instance.</returns>
        public static IObjectProvider CreateFromIdentifyable(Identifyable identifyable)
        {
            if (identifyable == null)
            {
                throw new ArgumentNullException("identifyable");
            }

            var type = identifyable.GetType();
            // GetOrAdd may run the factory more than once for the same type when threads race, but
            // only one delegate is kept and each compiled delegate builds an equivalent provider.
            return IdentifyableObjectProviderFactory.GetOrAdd(
                type,
                t => Expression.Lambda<Func<Identifyable, IObjectProvider>>(
                    Expression.New(
                        typeof(ObjectProvider<>)
                            .MakeGenericType(t)
                            .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Identifyable) }, null),
                        Expression.Convert(IdentifyableReferenceParameter, typeof(Identifyable))),
                    IdentifyableReferenceParameter).Compile()).Invoke(identifyable);
        }

        /// <summary>
        /// Creates new object provider from an object reference.
        /// </summary>
        /// <param name="objectReference">The object reference to create the provider for.</param>
        /// <returns>A new object provider for the given object reference.</returns>
        public static IObjectProvider CreateFromObjectReference(IObjectReference objectReference)
        {
            if (objectReference == null)
            {
                throw new ArgumentNullException("objectReference");
            }

            // The cache is keyed by the reference's leaf type, so references with different roots
            // but the same leaf share one delegate.
            return ObjectReferenceObjectProviderFactory.GetOrAdd(
                objectReference.LeafType,
                t => Expression.Lambda<Func<IObjectReference, IObjectProvider>>(
                    Expression.New(
                        typeof(ObjectProvider<>)
                            .MakeGenericType(t)
                            .GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new[] { typeof(IObjectReference) }, null),
                        Expression.Convert(ObjectReferenceParameter, typeof(IObjectReference))),
                    ObjectReferenceParameter).Compile()).Invoke(objectReference);
        }

        /// <summary>
        /// Tries to get a <see cref="IObjectProvider"/> for an object.
        /// </summary>
        /// <param name="obj">The object to get the provider for.</param>
        /// <returns>A provider for the given object.</returns>
        public static IObjectProvider TryCreate(object obj)
        {
            // An existing provider is returned as is and is not wrapped again.
            var provider = obj as IObjectProvider;
            if (provider != null)
            {
                return provider;
            }

            var objectReference = obj as IObjectReference;
            if (objectReference != null)
            {
                // A transient reference gives null instead of a provider; callers must handle null
                // for it as for unsupported objects.
                return objectReference.IsTransient ? null : CreateFromObjectReference(objectReference);
            }

            var identifyable = obj as Identifyable;
            // The checks run in order, so an object that is both a reference and an identifyable
            // is handled as a reference; null and any other type give null.
            return identifyable != null ? CreateFromIdentifyable(identifyable) : null;
        }
    }
}
