/*
 * A serializable entity that holds a COGO application's source, parameter and result list, and
 * compares by value over the source and parameter on top of the base entity's equality. Every
 * setter calls ThrowIfReadOnly, so once AsReadOnly or AsConstant has run, changes go through
 * CreateWritableClone, which copies this instance into a fresh one via CloneFrom.
 */
namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [global::System.Serializable]
  [MetadataType(typeof(CogoApplicationMetadata))]
  public sealed partial class CogoApplication :
      ApplicationEntity, ICogoApplication, IApplication, IMetadataProvider, IEquatable<IApplication>, IEquatable<ICogoApplication>, IEquatable<CogoApplication>
  {
    /// <summary>
    /// Equality and hashing both cover ApplicationSource and Parameter only, and Results takes no
    /// part, so two applications with different results can compare equal. Keep both builders'
    /// lists in step, or equal objects may hash differently.
    /// </summary>
    private static EqualsBuilder<CogoApplication> EqualsBuilder =
      new EqualsBuilder<CogoApplication>()
        .Include(o => o.ApplicationSource)
        .Include(o => o.Parameter)
        .Compile();
    private static HashCodeBuilder<CogoApplication> HashCodeBuilder =
      new HashCodeBuilder<CogoApplication>()
        .Include(o => o.ApplicationSource)
        .Include(o => o.Parameter)
        .Compile();

    /// <summary>
    /// The DataMember names are the serialized keys, so renaming them changes the serialized form.
    /// </summary>
    [DataMember(Name = "as")]
    private CogoApplicationSource applicationSource;

    [DataMember(Name = "P")]
    private ICogoParameter parameter;

    [DataMember(Name = "R")]
    private List<ICogoResult> results;

    public CogoApplication()
    {
      // Results starts as an empty list rather than null. The copy constructor chains here, so the
      // list exists before CloneFrom runs.
      this.results = new List<ICogoResult>();
    }

    public CogoApplicationSource ApplicationSource
    {
      get
      {
        return this.applicationSource;
      }
      set
      {
        base.ThrowIfReadOnly();
        this.applicationSource = value;
      }
    }

    public ICogoParameter Parameter
    {
      get
      {
        return this.parameter;
      }
      set
      {
        base.ThrowIfReadOnly();
        this.parameter = value;
      }
    }

    public List<ICogoResult> Results
    {
      get
      {
        return this.results;
      }
      private set
      {
        base.ThrowIfReadOnly();
        this.results = value;
      }
    }

    public bool Equals(CogoApplication other)
    {
      // The base entity's comparison runs first, and a false result there skips the field checks.
      if (!base.Equals(other))
      {
        return false;
      }

      return CogoApplication.EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      // An object that is not a CogoApplication reaches the typed overload as null.
      return this.Equals(obj as CogoApplication);
    }

    public bool Equals(ICogoApplication other)
    {
      return CogoApplicationMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return CogoApplication.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public CogoApplication AsReadOnly()
    {
      base.MakeReadOnly();
      return this;
    }

    public CogoApplication AsConstant()
    {
      base.MakeConstant();
      return this;
    }

    public CogoApplication(CogoApplication other)
        : this()
    {
        this.CloneFrom(other);
    }

    public CogoApplication CreateWritableClone()
    {
      return new CogoApplication(this);
    }
  }
}
