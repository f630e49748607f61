using System;
using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary> Interface for Service locator. </summary>
    public interface IServiceLocator
    {
        /// <summary>
        /// Composes a list of objects.
        /// </summary>
        /// <param name="parts">
        /// The list of objects to be composed.
        /// </param>

        void ComposeParts(params object[] parts);

        /// <summary> Creates and composes an object. </summary>
        /// <typeparam name="T"> Generic type parameter. </typeparam>
        /// <returns>
        /// Client code must ensure that <typeparamref name="T"/> has a parameterless constructor.
        /// </returns>
        T CreateAndCompose<T>()
            where T : new();

        /// <summary>
        /// Client code can specify the method used to create the object that is to be composed.
        /// </summary>
        /// <typeparam name="T">Type parameter.</typeparam>
        /// <param name="factory">The method used to create the object</param>
        /// <returns>
        /// The Composed object.
        /// </returns>
        T CreateAndCompose<T>(Func<T> factory);

        /// <summary> Gets exports with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <returns> The exports. </returns>
        Lazy<TType> GetExport<TType>();

        /// <summary> Gets exports with this contract name and metadata. </summary>
        /// <typeparam name="TType"> Generic type parameter. </typeparam>
        /// <typeparam name="TMeta"> Generic type parameter. </typeparam>
        /// <returns> The export. </returns>
        Lazy<TType, TMeta> GetExport<TType, TMeta>();

        /// <summary> Gets exports with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The export. </returns>
        Lazy<TType> GetExport<TType>(string contractname);

        /// <summary> Gets exports with this exact contract name and metadata. </summary>
        /// <typeparam name="TType"> Generic type parameter. </typeparam>
        /// <typeparam name="TMeta"> Generic type parameter. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The export. </returns>
        Lazy<TType, TMeta> GetExport<TType, TMeta>(string contractname);

        /// <summary> Gets exports with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <returns> The exports. </returns>
        IEnumerable<Lazy<TType>> GetExports<TType>();

        /// <summary> Gets exports with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The exports. </returns>
        IEnumerable<Lazy<TType>> GetExports<TType>(string contractname);

        /// <summary> Gets exports with this exact contract name and metadata. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <typeparam name="TMeta"> Type of the meta. </typeparam>
        /// <returns> The exports. </returns>
        IEnumerable<Lazy<TType, TMeta>> GetExports<TType, TMeta>();

        /// <summary> Gets exports with this exact contract name and metadata. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <typeparam name="TMeta"> Type of the meta. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The exports. </returns>
        IEnumerable<Lazy<TType, TMeta>> GetExports<TType, TMeta>(string contractname);

        /// <summary>
        /// Gets the filtered exports of a specific type and metadata type
        /// </summary>
        /// <typeparam name="TType">Desired exports' type.</typeparam>
        /// <typeparam name="TMeta">Desired exports' metadata type.</typeparam>
        /// <param name="filters">Filters applied in order to add elements to the return value.</param>
        /// <returns>All exports of this type/metadata combination filtered by the provided filters.</returns>
        IEnumerable<Lazy<TType, TMeta>> GetFilteredExports<TType, TMeta>(
            params IMetadataFilter[] filters);

        /// <summary>
        /// Gets the filtered exports of a specific type
        /// </summary>
        /// <typeparam name="TType">Desired exports' type.</typeparam>
        /// <param name="filters">Filters applied in order to add elements to the return value.</param>
        /// <returns>All exports of this type filtered by the provided filters.</returns>
        IEnumerable<Lazy<TType>> GetFilteredExports<TType>(params IMetadataFilter[] filters);

        /// <summary>
        /// Gets the filtered exports of a specific type, contract and metadata type
        /// </summary>
        /// <typeparam name="TType">Desired exports' type.</typeparam>
        /// <param name="contractName">Desired exports' contract</param>
        /// <param name="filters">Filters applied in order to add elements to the return value.</param>
        /// <returns>All exports of this type/contract combination filtered by the provided filters.</returns>
        IEnumerable<Lazy<TType>> GetFilteredExports<TType>(string contractName, params IMetadataFilter[] filters);

        /// <summary>
        /// Gets the filtered exports of a specific type, contract and metadata type
        /// </summary>
        /// <typeparam name="TType">Desired exports' type.</typeparam>
        /// <typeparam name="TMeta">Desired exports' metadata type.</typeparam>
        /// <param name="contractName">Desired exports' contract</param>
        /// <param name="filters">Filters applied in order to add elements to the return value.</param>
        /// <returns>All exports of this type/metadata/contract combination filtered by the provided filters.</returns>
        IEnumerable<Lazy<TType, TMeta>> GetFilteredExports<TType, TMeta>(
            string contractName,
            params IMetadataFilter[] filters);

        /// <summary> Gets remote capable parts with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <returns> The exports. </returns>
        Lazy<TType> GetRemoteExport<TType>();

        /// <summary> Gets remote capable parts with this contract name and metadata. </summary>
        /// <typeparam name="TType"> Generic type parameter. </typeparam>
        /// <typeparam name="TMeta"> Generic type parameter. </typeparam>
        /// <returns> The remote export. </returns>
        Lazy<TType, TMeta> GetRemoteExport<TType, TMeta>();

        /// <summary> Gets remote capable parts with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The export. </returns>
        Lazy<TType> GetRemoteExport<TType>(string contractname);

        /// <summary> Gets remote capable parts with this exact contract name and metadata. </summary>
        /// <typeparam name="TType"> Generic type parameter. </typeparam>
        /// <typeparam name="TMeta"> Generic type parameter. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The remote export. </returns>
        Lazy<TType, TMeta> GetRemoteExport<TType, TMeta>(string contractname);

        /// <summary> Gets remote capable parts with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <returns> The exports. </returns>
        IEnumerable<Lazy<TType>> GetRemoteExports<TType>();

        /// <summary> Gets remote capable parts with this exact contract name. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The exports. </returns>
        IEnumerable<Lazy<TType>> GetRemoteExports<TType>(string contractname);

        /// <summary> Gets remote capable parts with this exact contract name and metadata. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <typeparam name="TMeta"> Type of the meta. </typeparam>
        /// <returns> The remote exports. </returns>
        IEnumerable<Lazy<TType, TMeta>> GetRemoteExports<TType, TMeta>();

        /// <summary> Gets remote capable parts with this exact contract name and metadata. </summary>
        /// <typeparam name="TType"> Type of the type. </typeparam>
        /// <typeparam name="TMeta"> Type of the meta. </typeparam>
        /// <param name="contractname"> The contract name. </param>
        /// <returns> The remote exports. </returns>
        IEnumerable<Lazy<TType, TMeta>> GetRemoteExports<TType, TMeta>(string contractname);

        /// <summary>
        /// Registers an Object of a specified type.
        /// <paramref name="instance">The Object that is to be registered</paramref>
        /// <paramref name="contractName">The name by which the object is to be registered</paramref>
        /// </summary>
        void RegisterExport<T>(T instance, string contractName = null);

        /// <summary>
        /// Adds and composes a single object instance without adding to the catalog. This allows an object instance to request composition of its imports, if any are available.
        /// </summary>
        /// <param name="target">Providing:An object that is to be composed.
        /// <para>
        /// Client code must ensure that the _target parameter is not null and it is best
        /// practice to also verify .Value is not null.
        ///  </para></param>
        void SatisfyImportsOnce(object target);
    }
}
