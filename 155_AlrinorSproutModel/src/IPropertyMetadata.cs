using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Provides access to type and value information of domain (property) objects
    /// </summary>
    public interface IPropertyMetadata
    {
        /// <summary>
        /// Gets the checked constraints.
        /// </summary>
        /// <value>The checked constraints.</value>
        ICheckedConstraints CheckedConstraints { get; }

        /// <summary>
        /// Gets the enforced constraints.
        /// </summary>
        /// <value>The enforced constraints.</value>
        IEnforcedConstraints EnforcedConstraints { get; }


        /// <summary>
        /// Gets the type of the interface of the value can be casted to.
        /// </summary>
        /// <value>The type of the interface.</value>
        Type InterfaceType { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is array.
        /// </summary>
        /// <value><c>true</c> if this instance is array; otherwise, <c>false</c>.</value>
        bool IsArray { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a dictonary metadata provider.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is a dictionary metadata provider; otherwise, <c>false</c>.
        /// </value>
        bool IsDictionaryMetadataProvider { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is enumerable.
        /// </summary>
        /// <value><c>true</c> if this instance is enumerable; otherwise, <c>false</c>.
        /// </value>
        bool IsEnumerable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a metadata provider.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a metadata provider; otherwise, <c>false</c>.
        /// </value>
        bool IsEnumerableMetadataProvider { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is immutable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is immutable; otherwise, <c>false</c>.
        /// </value>
        bool IsImmutable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a metadata provider.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is a metadata provider; otherwise, <c>false</c>.
        /// </value>
        bool IsMetadataProvider { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is serializable, or null if unknown.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is serializable; otherwise, <c>false</c>.
        /// </value>
        bool? IsSerializable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is writable.
        /// </summary>
        /// <value><c>true</c> if this instance is writable; otherwise, <c>false</c>.</value>
        bool IsWritable { get; }

        /// <summary>
        /// Gets the measure.
        /// </summary>
        /// <value>The measure.</value>
        MeasureBase Measure { get; }

        /// <summary>
        /// Gets the property name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        Type PropertyType { get; }

        /// <summary>
        /// Gets the value of the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        object Get(object instance);

        /// <summary>
        /// Sets the specified value to the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="value">The value.</param>
        void Set(object instance, object value);

        /// <summary>
        /// Updates the specified value to the specified instance by checking and enforcing all constraints
        /// and let the associated converters converts the incoming value.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="value">The value.</param>
        void Update(object instance, object value);
    }
}
