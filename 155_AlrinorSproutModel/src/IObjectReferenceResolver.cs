using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Object reference resolver, which may query the storage and reteive the value of an object reference.
    /// </summary>
    public interface IObjectReferenceResolver
    {
        /// <summary>
        /// Finds the specified object reference.
        /// </summary>
        /// <typeparam name="T">The concrete object the object reference refers to.</typeparam>
        /// <param name="objectReference">The object reference.</param>
        /// <returns>The referenced object</returns>
        T Find<T>(IObjectReference objectReference);

        /// <summary>
        /// Finds many object reference objects.
        /// </summary>
        /// <typeparam name="T">The type of the object the references refer to.</typeparam>
        /// <param name="objectReferences">The object references.</param>
        /// <returns>A collection of objects</returns>
        IEnumerable<T> FindMany<T>(IEnumerable<IObjectReference> objectReferences);

        /// <summary>
        /// Finds the root object for an object referenece.
        /// </summary>
        /// <typeparam name="T">The type of the object the reference refers to.</typeparam>
        /// <param name="objectReference">The object reference.</param>
        /// <returns>The referenced object</returns>
        T FindRoot<T>(IObjectReference objectReference) where T : Identifyable;
    }
}
