#pragma warning disable 108 // hides inherited member
#pragma warning disable 3008 // does not need to be CLS-compliant
#pragma warning disable 3014 // attribute cannot be applied to accessors
#pragma warning disable 1591 // missing xmldoc comment
#pragma warning disable 618 // obsolete warning

namespace Alrinor.Sprout.Dom
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Utility;
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using System.CodeDom.Compiler;

  /// <summary>
  /// Dom object of type "Alrinor.Sprout.Dom.GenericSettings".
  /// </summary>
  [MetadataType(typeof(GenericSettingsMetadata))]
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class GenericSettings : Entity, IGenericSettings
  {
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name
    {
      get { return Id; }
      set { NotNullConstraint.ThrowIfNotSatisfied(value); NotEmptyConstraint.ThrowIfNotSatisfied(value); Id = value; }
    }

    /// <summary>
    /// Properties.
    /// </summary>
    [DataMember(Name = "p")] 
    private IDictionary<string, object> properties;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="name">The name of the settings</param>
    public GenericSettings(string name)
    {
      if (string.IsNullOrEmpty(name))
        throw new ArgumentNullException("name");
      Id = name;
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public GenericSettings()
    {
    }

    /// <summary>
    /// Gets or sets the properties.
    /// </summary>
    public IDictionary<string, object> Properties 
    {
      get
      {
        return properties; 
      }
      set
      {
        ThrowIfReadOnly();
        properties = value; 
      }
    }

    /// <summary>
    /// Returns true if the given instance is equal to this instance.
    /// </summary>
    /// <param name="other">The other instance to compare to this instance</param>
    /// <returns>True on equality</returns>
    public bool Equals(GenericSettings other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Returns true if the given instance is equal to this instance.
    /// </summary>
    /// <param name="obj">The other instance to compare to this instance</param>
    /// <returns>True on equality</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as GenericSettings);
    }

    /// <summary>
    /// Returns true if the given interface instance is equal to this instance.
    /// </summary>
    /// <param name="other">The interface instance to compare to this instance</param>
    /// <returns>True on equality</returns>
    public bool Equals(IGenericSettings other)
    {
      return GenericSettingsMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Computes the hash code.
    /// </summary>
    /// <returns>The hash code</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Returns the instance in read-only mode.
    /// </summary>
    /// <returns>The read-only instance</returns>
    public GenericSettings AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Returns the instance in constant mode.
    /// </summary>
    /// <returns>The constant instance</returns>
    public GenericSettings AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Creates a writable copy of this instance.
    /// </summary>
    /// <returns>The writable copy</returns>
    public GenericSettings CreateWritableClone()
    {
      return new GenericSettings(this);
    }

    private static readonly EqualsBuilder<GenericSettings> EqualsBuilder = new EqualsBuilder<GenericSettings>()
      .Include(v => v.Name)
      .Compile();
    private static readonly HashCodeBuilder<GenericSettings> HashCodeBuilder = new HashCodeBuilder<GenericSettings>()
      .Include(v => v.Name)
      .Compile();
  }
}
