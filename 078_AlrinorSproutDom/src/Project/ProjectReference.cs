using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Project
{
  /// <summary>
  /// Domain object class for ProjectReference.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(ProjectReferenceMetadata))]
  public sealed class ProjectReference : Entity, IProjectReference, IMetadataProvider, IEquatable<IProjectReference>, IEquatable<ProjectReference>
  {
    #region Fields

    /// <summary>
    /// Static equality builder for efficient equality comparison.
    /// </summary>
    private static readonly EqualsBuilder<ProjectReference> EqualsBuilder = new EqualsBuilder<ProjectReference>()
      
    ;
    /// <summary>
    /// Static hash code builder for efficient hash code generation.
    /// </summary>
    private static readonly HashCodeBuilder<ProjectReference> HashCodeBuilder = new HashCodeBuilder<ProjectReference>()
      
    ;

    /// <summary>
    /// Holds the backing store for IProjectReference.ProjectMetadata.
    /// </summary>
    [DataMember(Name = "PM")] 
    private IProjectMetadata projectMetadata;
    /// <summary>
    /// Holds the backing store for IProjectReference.Storage.
    /// </summary>
    [DataMember(Name = "S")] 
    private IStorageReference storage;
    /// <summary>
    /// Holds the backing store for IProjectReference.Location.
    /// </summary>
    [DataMember(Name = "l")] 
    private string location;

    #endregion

    #region Properties
    #region Derived Properties

    #region IsQualified

    /// <summary>
    /// Gets a value indicating whether the project is qualified, i.e. a fully qualified path is reachable from a storage.
    /// </summary>
    /// <value><c>true</c> if the project is qualified; otherwise, <c>false</c>.</value>
    public bool IsQualified => storage != null;

    #endregion

    #endregion
    #endregion

    #region ToString

    /// <summary>
    /// Gets a string representation of the reference.
    /// </summary>
    /// <returns>The storage reference..</returns>
    public override string ToString()
    {
      return $"{{{projectMetadata?.Name}:{storage?.ConnectionString}}}";
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectReference"/> class.
    /// </summary>
    public ProjectReference()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectReference"/> class.
    /// </summary>
    public ProjectReference(ProjectReference other)
    {
      CloneFrom(other);
    }

    #endregion

    #region Properties (with Validation)

    #region ProjectMetadata

    public IProjectMetadata ProjectMetadata
    {
      get
      {
        return projectMetadata;
      }
      set
      {
        ThrowIfReadOnly();
        projectMetadata = value;
      }
    }
    
    #endregion

    #region Storage

    public IStorageReference Storage
    {
      get
      {
        return storage;
      }
      set
      {
        ThrowIfReadOnly();
        storage = value;
      }
    }
    
    #endregion

    #region Location

    public string Location
    {
      get
      {
        return location;
      }
      set
      {
        ThrowIfReadOnly();
        location = value;
      }
    }
    
    #endregion

    #endregion

    #region Equality

    public bool Equals(ProjectReference other)
    {
      if (base.Equals((Entity)other))
      {
        return EqualsBuilder.AreEqual(this, other);
      }
      
      return false;
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as ProjectReference);
    }
    
    public bool Equals(IProjectReference other)
    {
      return ProjectReferenceMetadata.AreEqual(this, other);
    }
    
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #endregion

    #region AsReadOnly

    /// <summary>
    /// Makes this instance with all nested levels readonly.
    /// </summary>
    /// <returns>
    /// Returns this instance with all nested levels read only.
    /// </returns>
    public ProjectReference AsReadOnly()
    {
      MakeReadOnly();

      return this;
    }

    #endregion

    #region AsConstant

    /// <summary>
    /// Makes this instance with all nested levels constant.
    /// If this is already constant, will return self.
    /// </summary>
    /// <returns>
    /// Returns this instance with all nested levels read only and constant.
    /// </returns>
    public ProjectReference AsConstant()
    {
      MakeConstant();

      return this;
    }
    #endregion

    #region Clone
    
    public ProjectReference CreateWritableClone()
    {
      return new ProjectReference(this);
    }
    
    #endregion
  }
}
