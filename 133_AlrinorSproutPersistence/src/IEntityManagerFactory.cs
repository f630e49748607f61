using System;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// An <see cref="IEntityManagerFactory"/> interface describes a storage format for class specific transactions logic.
    /// </summary>
    public interface IEntityManagerFactory : IDisposable
    {
        /// <summary>
        /// Closes the factory and releases any acquired resource.
        /// </summary>
        void Close();

        /// <summary>
        /// Creates a new entity manager bound to the current persistence storage.
        /// </summary>
        /// <returns>a new entity manager</returns>
        IEntityManager CreateEntityManager(CatalogOperationUnitBehaviors behaviors);

        /// <summary>
        /// Generates a new Id based on current persistence storage.
        /// </summary>
        /// <returns> returns the new id </returns>
        string GenerateId();

        /// <summary>
        /// Determines wether given type is a valid persistence catalog entity managed by this provider.
        /// </summary>
        /// <param name="type">The entity type to check.</param>
        /// <returns>
        ///     <code>true</code> if the given type is an entity managed by this provider; otherwise false.
        /// </returns>
        bool IsDeclared(Type type);

        /// <summary>
        /// This is destructive. It acts on the whole root namespace of this factory's storage
        /// rather than on a single entity type.
        /// </summary>
        void WipeRootNamespace();
    }
}
