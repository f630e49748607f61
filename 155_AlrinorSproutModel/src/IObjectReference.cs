using System;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Interface to a simple wrapper that provides the possiblity to assign an Id to another Type.
    /// </summary>
    /// <remarks>
    /// The motivation behind this interface is to provide an abstraction of general foreign key relations
    /// (i.e., not a guaranteed DB key) to the <see cref="DependencyManagement.Persistence.AbstractPersister" />
    /// and <see cref="DependencyManagement.Persistence.AbstractRepository" />, so they can be used by generic extensions
    /// which otherwise would not know how.
    /// </remarks>
    public interface IObjectReference : IEquatable<IObjectReference>
    {
        /// <summary>
        /// Gets a value indicating whether this instance is transient, which means that
        /// this object reference lacks the info need to resolve an associated object.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is transient; otherwise, <c>false</c>.
        /// </value>
        bool IsTransient { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is trivial, where the
        /// leaf object is the root object.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is trivial; otherwise, <c>false</c>.
        /// </value>
        bool IsTrivial { get; }

        /// <summary>
        /// Gets or sets an object containing additional information about this object reference.
        /// </summary>
        /// <value>
        /// The object containing additional information about this object reference.
        /// </value>
        /// <remarks>
        /// Typically the Tag information can only be set when the object reference is resolved from 
        /// the database.
        /// </remarks>
        object Tag { get; set; }

        /// <summary>
        /// Gets the type of the leaf object, which could be one of several that uses the root object as foreign key target.
        /// </summary>
        /// <value>The type of the leaf object, which could be one of several that uses the root object as foreign key target.</value>
        Type LeafType { get; }

        /// <summary>
        /// Gets the leaf id.
        /// </summary>
        /// <value>The leaf id.</value>
        IComparable LeafId { get; }

        /// <summary>
        /// Gets the id of the root object that is foreigned keyed.
        /// </summary>
        /// <value>The id of the root type, that the leaf type object is foreigned keyed to.</value>
        string RootId { get; }

        /// <summary>
        /// Gets the type of the root object.
        /// </summary>
        /// <value>The type of the root object.</value>
        Type RootType { get; }

        /// <summary>
        /// Gets the leaf object that is specified by the type and id.
        /// </summary>
        /// <typeparam name="T">The leaf type to resolve to. If incorrect an exception is thrown.</typeparam>
        /// <param name="root">The root Identifyable where this reference is resolved from</param>
        /// <returns>The leaf object to get.</returns>
        T GetLeaf<T>(Identifyable root);

        /// <summary>
        /// Tries the get leaf.
        /// </summary>
        /// <param name="root">The root Identifyable where this reference is resolved from</param>
        /// <param name="leaf">The leaf.</param>
        bool TryGetLeaf<T>(Identifyable root, out T leaf);

        /// <summary>
        /// Attempts to find the associated leaf object, from the root entity, and returns the leaf id.
        /// </summary>
        /// <param name="root">The root Identifyable where this reference is resolved from</param>
        /// <param name="leafId">The leaf id if the reference can be resolved.</param>
        /// <returns>True if the leaf id have been found and otherwise false.</returns>
        bool TryGetLeafId(Identifyable root, out string leafId);
    }
}
