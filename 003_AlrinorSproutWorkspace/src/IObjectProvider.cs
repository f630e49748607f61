using System;
using Alrinor.Sprout.Model;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Workspace {
    /// <summary>Provides access to GeoObject via catalog.</summary>
    /// <remarks>Remark: This interface gets used via Addins.</remarks>
    public interface IObjectProvider {
        /// <summary>
        /// Gets a value indicating whether a perspective is required to get the underlying object.
        /// </summary>
        bool IsPerspectiveRequired { get; }

        /// <summary>
        /// Gets the type of the underlying object.
        /// </summary>
        Type ObjectType { get; }

        /// <summary>
        /// Gets the root object, which helps to resolve the underlying object.
        /// </summary>
        Identifyable Root { get; }

        /// <summary>Gets an object used by the current perspective.</summary>
        /// <param name="resolver">The resolver is passed from a perspective.</param>
        object GetObject(IObjectReferenceResolver resolver);

        /// <summary>
        /// Gets an current object. Can only be used with a fixed perspective.
        /// </summary>
        object GetObject();

        /// <summary>
        /// Gets a reference suitable to resolve this object from its perspective.
        /// </summary>
        IObjectReference GetObjectReference();
    }
}
