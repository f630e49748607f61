namespace Alrinor.Sprout.Dom.Tps.Applications
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Model.Constraints;

  /// <summary>
  /// TPSApplication description
  /// </summary>
  [Serializable, System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(TPSSetsOfAnglesMetadata))]
  public sealed partial class TPSSetsOfAngles: DomainObject, ITPSSetsOfAngles, IMetadataProvider, IEquatable<ITPSSetsOfAngles>, IEquatable<TPSSetsOfAngles>
  {
    //Constructs a new instance of TPSSetsOfAngles.
    public TPSSetsOfAngles()
    {
      // Starts with an empty list, never null, so callers may add observations at once.
      observations = new List<ITPSSetsOfAnglesObservation>();
    }

    //Private properties
    private static EqualsBuilder<TPSSetsOfAngles> EqualsBuilder;
    private static HashCodeBuilder<TPSSetsOfAngles> HashCodeBuilder;

    /// <summary>
    /// Gets or sets the observations.
    /// An observation is made up of horizontal & vertical angles and distance.
    /// 
    /// </summary>
    public List<ITPSSetsOfAnglesObservation> Observations
    { 
      get { return observations; }
      // The setter is private and still checks the read-only state, so even internal code cannot
      // swap the list once frozen.
      private set { ThrowIfReadOnly(); observations = value; }
    }

    /// <summary>
    /// The short serialized name "O" is part of the stored form; renaming it breaks existing data.
    /// </summary>
    [DataMember(Name="O")]
    private List<ITPSSetsOfAnglesObservation> observations;

    //Tests to see if passed TPSSetsOfAngles is equal to current instance.
    public bool Equals(TPSSetsOfAngles other)
    {
      if (other == null) {
        return false;
      }

      // Comparing runtime types stops an instance from equalling one of a different type, so the
      // check stays symmetric.
      if (ReferenceEquals(other.GetType(), this.GetType()))
      {
        return EqualsBuilder.AreEqual(this, other);
      }

      return false;
    }
    public override bool Equals(object obj)
        {
            // A null or foreign object becomes null here and so yields false.
            return Equals(obj as TPSSetsOfAngles);
        }

    public bool Equals(ITPSSetsOfAngles other)
    {
      // This compares through the interface, so any ITPSSetsOfAngles implementation can match,
      // unlike the typed overload.
      return TPSSetsOfAnglesMetadata.AreEqual(this, other);;
    }

    /// <summary>
    /// Gets a hash code of a TPSSetsOfAngles.
    /// </summary>
    public override int GetHashCode()
    {
      // The type's hash seeds the result, so equal observations give equal hashes only for the
      // same runtime type.
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    //Returns the current instance of TPSSetsOfAngles as a read-only instance.
    public TPSSetsOfAngles AsReadOnly()
    {
      // The guard makes repeated calls harmless; the same instance is returned, not a copy.
      if(!IsReadOnly)
      {
        MakeReadOnly();
      }
      return this;
    }

    //Returns the current instance of TPSSetsOfAngles as a constant instance.
    public TPSSetsOfAngles AsConstant()
    {
      if(!IsConstant)
      {
        MakeConstant();
      }
      return this;
    }

    public TPSSetsOfAngles(TPSSetsOfAngles other)
        : this()
    {
        this.CloneFrom(other);
    }

    //Creates a copy that can be modified afterwards.
    public TPSSetsOfAngles CreateWritableClone()
    {
      // This is the only way to get a modifiable instance from a read-only or constant one.
      return new TPSSetsOfAngles(this);
    }

    /// <summary>
    /// Runs once before any instance method, so both builders exist before Equals or GetHashCode is
    /// called. Field initializers run first, so the setter of Observations and the constructor
    /// below both see these fields already set.
    /// </summary>
    static TPSSetsOfAngles()
    {
      HashCodeBuilder = new HashCodeBuilder<TPSSetsOfAngles>()
          .Compile()
      ;

      EqualsBuilder = new EqualsBuilder<TPSSetsOfAngles>()
          .Compile()
      ;
    }
  }

  ///<summary>
  ///  TPSApplication metadata information
  ///</summary>
  [Serializable, System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class TPSSetsOfAnglesMetadata: MetadataObject
  {
    /// <summary>
    /// Lazy builds the dictionary on first access only, and then shares it across all metadata
    /// instances.
    /// </summary>
    private  static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    private  static EqualsBuilder<ITPSSetsOfAngles> EqualsBuilder = new EqualsBuilder<ITPSSetsOfAngles>().Compile();

    /// <summary>
    /// Gets the type runtime associated with the metadata
    /// </summary>
    public override Type DomType
    {
      get
      {
        return typeof(TPSSetsOfAngles);
      }
    }

    /// <summary>
    /// Gets the type of the interface associated with the metadata
    /// </summary>
    public override Type InterfaceType
    {
      get
      {
        return typeof(ITPSSetsOfAngles);
      }
    }

    /// <summary>
    /// Checks that both instances represent the same object.
    /// </summary>
    public static bool AreEqual(ITPSSetsOfAngles a, ITPSSetsOfAngles b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Checks that both instances represent the same object.
    /// </summary>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as ITPSSetsOfAngles, b as ITPSSetsOfAngles);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
        {
          {"Observations", new PropertyMetadata<ITPSSetsOfAngles, List<ITPSSetsOfAnglesObservation>>("Observations", null, CheckedConstraints<List<ITPSSetsOfAnglesObservation>>.Empty, EnforcedConstraints<List<ITPSSetsOfAnglesObservation>>.Empty, false)}
        };
    }
  }
}
