/*
 * Describes E57 export options, which currently carry no public properties, and how two instances
 * are compared, hashed and printed. E57FileExportOptionsMetadata provides the DOM type, the
 * interface type and an empty property map, and compares any two IE57FileExportOptions values
 * through a shared EqualsBuilder. E57FileExportOptions routes its interface-typed Equals to that
 * metadata comparer. Its own ToString, exact-type Equals and GetHashCode use per-class builders
 * that every constructor configures to include all public members.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Data.E57
{
    [Serializable]
    public class E57FileExportOptionsMetadata : SproutMetadataObject
    {
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get
            {
                return typeof(E57FileExportOptions);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IE57FileExportOptions);
            }
        }

        public E57FileExportOptionsMetadata()
        {
            // The map field is static, so each new metadata instance replaces the shared Lazy; the
            // empty dictionary is only built on first read of Properties.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            // Configures the shared comparer on every construction; AreEqual relies on this having
            // happened before it is called.
            equalsUtility.IncludeAllPublic(false).Compile();
        }

        private static IDictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>();
        }

        public static bool AreEqual(IE57FileExportOptions a, IE57FileExportOptions b)
        {
            return equalsUtility.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // Both arguments go through "as", so an object that does not implement
            // IE57FileExportOptions reaches AreEqual as null.
            IE57FileExportOptions first = a as IE57FileExportOptions;
            IE57FileExportOptions second = b as IE57FileExportOptions;
            return E57FileExportOptionsMetadata.AreEqual(first, second);
        }

        #region Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        [UsedImplicitly] readonly static EqualsBuilder<IE57FileExportOptions> equalsUtility = new EqualsBuilder<IE57FileExportOptions>();

        #endregion
    }

    [Serializable]
    [MetadataType(typeof(E57FileExportOptionsMetadata))]
    public sealed class E57FileExportOptions : DomainObject, IE57FileExportOptions, IEquatable<E57FileExportOptions>
    {
        #region Construction Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="E57FileExportOptions"/> class.
        /// </summary>
        public E57FileExportOptions()
        {
            // These builders are static and shared by all instances, yet they are configured again
            // in every constructor, before any ToString, Equals or GetHashCode call.
            toStringUtility.IncludeAllPublic().Compile();
            equalsUtility.IncludeAllPublic(false).Compile();
            hashCodeUtility.IncludeAllPublic(false).Compile();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a human readable representation of this instance.
        /// </summary>
        public sealed override string ToString()
        {
            return toStringUtility.Stringify(this);
        }

        public bool Equals(IE57FileExportOptions other)
        {
            return E57FileExportOptionsMetadata.AreEqual(this, other);
        }

        public sealed override bool Equals(object obj)
        {
            var other = obj as E57FileExportOptions;
            // The static type of other makes overload resolution pick the more specific
            // Equals(E57FileExportOptions), so null or a foreign type yields false.
            return Equals(other);
        }

        /// <summary>
        /// Returns whether or not the given instance equals the current instance.
        /// </summary>
        public bool Equals(E57FileExportOptions other)
        {
            // Requires the exact same runtime type before comparing members, so an equal-valued
            // object of another IE57FileExportOptions type is not equal here.
            return other != null && other.GetType() == GetType() && equalsUtility.AreEqual(this, other);
        }

        public sealed override int GetHashCode()
        {
            // Seeds the member hash with the runtime type's hash, matching the exact-type rule
            // that Equals applies.
            return hashCodeUtility.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        #region Fields

        [UsedImplicitly] readonly static ToStringBuilder<E57FileExportOptions> toStringUtility = new ToStringBuilder<E57FileExportOptions>();
        [UsedImplicitly] readonly static EqualsBuilder<E57FileExportOptions> equalsUtility = new EqualsBuilder<E57FileExportOptions>();
        [UsedImplicitly] readonly static HashCodeBuilder<E57FileExportOptions> hashCodeUtility = new HashCodeBuilder<E57FileExportOptions>();

        #endregion
    }
}
