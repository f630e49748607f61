/*
 * Pairs a view model reference with the container interface so it can be stored and compared as
 * one value. Equality and hashing depend only on which object `Value` refers to, never on the
 * container's own identity or on the view model's own `Equals`. The two implicit conversions let a
 * view model and its container be used in place of each other.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Small wrapper class to identify the boxed domain object and the domain view model references as a pair.
    /// </summary>
    /// <typeparam name="T">The strongly typed <see cref="Property.Type"/> of the <see cref="IDomainViewModelContainer"/>.</typeparam>
    public sealed class DomainViewModelContainer<T> : IDomainViewModelContainer, IEquatable<IDomainViewModelContainer>, IEquatable<IMetadataProvider>
        where T : class, IMetadataProvider
    {
        private T value;

        public DomainViewModelContainer(T viewModel)
        {
            this.Value = viewModel;
        }

        /// <summary>
        /// The setter is private, so the reference passed to the constructor is never replaced; the
        /// identity hash below stays stable for the container's lifetime.
        /// </summary>
        public T Value
        {
            get
            {
                return this.value;
            }

            private set
            {
                this.value = value;
            }
        }

        IMetadataProvider IDomainViewModelContainer.Value
        {
            get
            {
                return this.Value;
            }
        }

        public static implicit operator T(DomainViewModelContainer<T> container)
        {
            return container.Value;
        }

        /// <summary>
        /// Each conversion creates a new container; two such containers for one view model are
        /// still equal, because equality compares `Value`.
        /// </summary>
        public static implicit operator DomainViewModelContainer<T>(T viewModel)
        {
            return new DomainViewModelContainer<T>(viewModel);
        }

        #region Equality

        /// <inheritdoc/>
        public bool Equals(IDomainViewModelContainer other)
        {
            // With the class constraint, `==` is a reference comparison. Containers of different
            // `T` that wrap the same object are therefore equal.
            return other != null &&
                this.Value == other.Value;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IDomainViewModelContainer);
        }

        /// <inheritdoc/>
        public bool Equals(IMetadataProvider other)
        {
            return this.Value == other;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The runtime identity hash matches the reference equality above. It ignores any
            // `GetHashCode` override on the view model, and a null `Value` hashes to zero.
            return RuntimeHelpers.GetHashCode(this.Value);
        }

        #endregion
    }
}
