/*
 * A value type pairing one changed property with the old and new objects it belongs to; equality
 * and hashing both go by object identity of all three fields, so it works as a dictionary or set
 * key for exactly those instances.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Defines a domain object difference.
    /// </summary>
    [Serializable]
    public struct DomainObjectDifference : IEquatable<DomainObjectDifference>
    {
        /// <summary>
        /// The modified property.
        /// </summary>
        public ModifiedProperty ModifiedProperty;

        /// <summary>
        /// The new instance.
        /// </summary>
        public IMetadataProvider NewInstance;

        /// <summary>
        /// The old instance.
        /// </summary>
        public IMetadataProvider OldInstance;

        /// <inheritdoc />
        public bool Equals( DomainObjectDifference other )
        {
            // Distinct but equal property or instance objects make two differences unequal; two
            // null fields count as equal.
            return ( ReferenceEquals( ModifiedProperty, other.ModifiedProperty ) ) && ( ReferenceEquals( NewInstance, other.NewInstance ) ) && ( ReferenceEquals( OldInstance, other.OldInstance ) );
        }

        /// <inheritdoc />
        public override bool Equals( object obj )
        {
            // The type test rejects null and any other boxed type before the unboxing cast.
            return obj is DomainObjectDifference && Equals( ( DomainObjectDifference )obj );
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is h1 ^ (17*h2) ^ (23*h3); a null
            // field hashes to 0.
            return RuntimeHelpers.GetHashCode( ModifiedProperty ) ^ 17 * RuntimeHelpers.GetHashCode( NewInstance ) ^ 23 * RuntimeHelpers.GetHashCode( OldInstance );
        }
    }
}
