using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{
  public sealed partial class InventoryDefinition
  {
    #region Data

    /// <summary>
    /// The short member names form the serialized contract; changing them breaks reading previously
    /// stored data.
    /// </summary>
    [DataMember(Name = "n")]
    private string name;

    [DataMember(Name = "p")]
    private bool isPublic;

    [DataMember(Name = "ns")]
    private string @namespace;

    [DataMember(Name = "S")]
    private IStorageReference storage;

    #endregion

    #region Metadata

    private static EqualsBuilder<InventoryDefinition> EqualsBuilder;

    private static HashCodeBuilder<InventoryDefinition> HashCodeBuilder;

    static InventoryDefinition()
    {
      // Equality and hashing cover Name, Namespace and Storage only; IsPublic is left out, so
      // definitions differing only in that flag compare equal.
      EqualsBuilder = new EqualsBuilder<InventoryDefinition>()
        .Include(x => x.Name)
        .Include(x => x.Namespace)
        .Include(x => x.Storage)
        .Compile();
      HashCodeBuilder = new HashCodeBuilder<InventoryDefinition>()
        .Include(x => x.Name)
        .Include(x => x.Namespace)
        .Include(x => x.Storage)
        .Compile();
    }

    #endregion
  }

  public sealed partial class InventoryDefinition
  {
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of <see cref="InventoryDefinition"/>.
    /// </summary>
    public InventoryDefinition()
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="InventoryDefinition"/>.
    /// </summary>
    /// <param name="other">Other instance</param>
    public InventoryDefinition(InventoryDefinition other)
    {
      CloneFrom(other);
    }

    #endregion

    #region IInventoryDefinition

    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        // The guard runs before the assignment so a locked object keeps its old value when the
        // setter throws.
        this.ThrowIfReadOnly();
        name = value;
      }
    }

    public bool IsPublic
    {
      get
      {
        return isPublic;
      }
      set
      {
        this.ThrowIfReadOnly();
        isPublic = value;
      }
    }

    public string Namespace
    {
      get
      {
        return @namespace;
      }
      set
      {
        this.ThrowIfReadOnly();
        @namespace = value;
      }
    }
    public IStorageReference Storage
    {
      get
      {
        return storage;
      }
      set
      {
        this.ThrowIfReadOnly();
        storage = value;
      }
    }

    #endregion

    #region IEquatable<InventoryDefinition>

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="other">Other instance</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false</returns>
    public bool Equals(InventoryDefinition other)
    {
      // Entity-level equality is checked first, so two definitions with the same fields but
      // different base identity are unequal; Equals(object) passes null here for any other type.
      if (!base.Equals((Entity)other))
        return false;
      return EqualsBuilder.AreEqual(this, other);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The object to compare with the current object</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as InventoryDefinition);
    }

    #endregion

    #region IEquatable<IInventoryDefinition>

    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <param name="other">Other instance</param>
    /// <returns>true, if objects are equal, false otherwise</returns>
    public bool Equals(IInventoryDefinition other)
    {
      // Comparison against the interface goes through the metadata helper and skips the Entity
      // check used by Equals(InventoryDefinition).
      return InventoryDefinitionMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode()
    {
      // The base hash seeds the field hash so that objects equal under Equals, which also requires
      // base equality, hash alike.
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #endregion

    #region Mutability

    /// <summary>
    /// Returns write protected version of this object.
    /// </summary>
    /// <returns>Write protected version of this object</returns>
    public InventoryDefinition AsReadOnly()
    {
      // This locks the current instance and returns it rather than a copy, so every holder of the
      // reference loses write access.
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Returns constant version of this object.
    /// </summary>
    /// <returns>Constant version of this object</returns>
    public InventoryDefinition AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Returns a writable clone version of this object.
    /// </summary>
    /// <returns>Writable clone version of this object</returns>
    public InventoryDefinition CreateWritableClone()
    {
      // The copy constructor yields a new instance that is not locked, even when this one is
      // read-only or constant.
      return new InventoryDefinition(this);
    }

    #endregion
  }

  public sealed partial class InventoryDefinition
  {
    #region Public defines

    public static string NamespaceUserPublic
    {
      get
      {
        return "public";
      }
    }
    
    /// <summary>
    /// The trailing dot separates the prefix from the user: GetNamespace("Bob") gives "users.bob",
    /// while a null or empty user gives "public".
    /// </summary>
    public static string NamespaceUsers
    {
      get
      {
        return "users.";
      }
    }

    /// <summary>
    /// This is prefixed directly, so GetFullInventoryNamespace("Bob") gives
    /// "com.alrinor.geosystems.Sprout.DB.users.bob".
    /// </summary>
    public static string RootNamespace
    {
      get
      {
        return "com.alrinor.geosystems.Sprout.DB.";
      }
    }
    public static string RootProjectNamespace
    {
      get
      {
        return "com.alrinor.geosystems.Sprout.Project.";
      }
    }

    #endregion
  }

  internal class NamespaceDoc
  {
  }
}
