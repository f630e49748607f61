/*
 * Gives domain objects value semantics: ComparableDomainObject compares, hashes and prints itself
 * through builders set up with IncludeAllPublic. DomainObjectMetadata, attached through
 * MetadataType, supplies an empty property map and an equality check at the IDomainObject level.
 * All builders are static and shared per class, and each is compiled inside an instance
 * constructor, so an instance of the owning class has to be created before its builder is used.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Converters
{
  [Serializable]
  internal class DomainObjectMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> _properties;

    private static IDictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>();
    }

    public DomainObjectMetadata()
    {
      // The map is static, so every construction resets it for all instances; it is built, empty,
      // on the first read of Properties.
      _properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      // CompareInterfaces uses this same static builder, so it is configured here whenever a
      // metadata instance is constructed.
      _interfaceEqualsBuilder.IncludeAllPublic(false).Compile();
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return _properties.Value; }
    }

    public override Type DomType
    {
      get { return typeof(ComparableDomainObject); }
    }

    public override Type InterfaceType
    {
      get { return typeof(IDomainObject); }
    }

    public static bool CompareInterfaces(IDomainObject x, IDomainObject y)
    {
      return _interfaceEqualsBuilder.AreEqual(x, y);
    }

    public override bool AreInterfaceEqual(object x, object y)
    {
      // An argument that is not an IDomainObject becomes null here instead of throwing; how null
      // is compared is left to the builder.
      IDomainObject left = x as IDomainObject;
      IDomainObject right = y as IDomainObject;
      return CompareInterfaces(left, right);
    }

    private static EqualsBuilder<IDomainObject> _interfaceEqualsBuilder = new EqualsBuilder<IDomainObject>();
  }

  [Serializable]
  [MetadataType(typeof(DomainObjectMetadata))]
  internal sealed class ComparableDomainObject : DomainObject, IDomainObject, IEquatable<ComparableDomainObject>
  {
    public ComparableDomainObject()
    {
      _toStringBuilder.IncludeAllPublic().Compile();
      _equalsBuilder.IncludeAllPublic(false).Compile();
      _hashCodeBuilder.IncludeAllPublic(false).Compile();
    }

    public sealed override string ToString()
    {
      return _toStringBuilder.Stringify(this);
    }

    public bool Equals(IDomainObject other)
    {
      return DomainObjectMetadata.CompareInterfaces(this, other);
    }

    public sealed override bool Equals(object obj)
    {
      // Any object that is not a ComparableDomainObject becomes null and the result is false. The
      // call below binds to the ComparableDomainObject overload because that parameter type is
      // more specific than IDomainObject.
      ComparableDomainObject other = obj as ComparableDomainObject;
      return Equals(other);
    }

    public bool Equals(ComparableDomainObject other)
    {
      // Because the class is sealed, a non-null other always passes the type check, so only the
      // member comparison decides.
      return other != null && other.GetType() == GetType() && _equalsBuilder.AreEqual(this, other);
    }

    public sealed override int GetHashCode()
    {
      // The hash is seeded with the runtime type's hash, so equal objects, which share a type, get
      // equal hashes.
      return _hashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    private static ToStringBuilder<ComparableDomainObject> _toStringBuilder = new ToStringBuilder<ComparableDomainObject>();
    private static EqualsBuilder<ComparableDomainObject> _equalsBuilder = new EqualsBuilder<ComparableDomainObject>();
    private static HashCodeBuilder<ComparableDomainObject> _hashCodeBuilder = new HashCodeBuilder<ComparableDomainObject>();
  }
}
