using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  /// <summary>
  /// Encapsulates persisted data from the "New Project" dialog related to the most 
  /// recent project creation.
  /// <seealso cref="Default"/> for the shared instance to access this 
  /// data.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(RecentNewProjectSettingsMetadata))]
  public class RecentNewProjectSettings : 
      PersistenceSettings, 
      IRecentNewProjectSettings,
      IEquatable<IRecentNewProjectSettings>,
      IEquatable<RecentNewProjectSettings>
  {
    /// <summary>
    /// Get the default settings for this application instance.
    /// </summary>
    public static RecentNewProjectSettings Default
    {
      get { return DefaultSettingsField; }
    }

    /// <summary>
    /// Gets the name of the section in Application.config containing the settings.
    /// </summary>
    public override string SettingsKey
    {
      get { return "recent-new-project-settings"; }
    }

    #region Properties

    /// <summary>
    /// Gets or sets the project location.
    /// </summary>
    [DataMember(Name = "pl")]
    private string projectLocation;

    /// <summary>
    /// Gets or sets the value indicating whether or not create a folder structure (Calibration, Images, Report) .
    /// </summary>
    [DataMember(Name = "cfs")]
    private bool createFolderStructure;

    /// <summary>
    /// Gets or sets the project template which is selected/last selected or last typed.
    /// </summary>  
    [DataMember(Name = "pt")]
    private string projectTemplate;

    /// <summary>
    /// Gets or sets the project template location.
    /// </summary>
    [DataMember(Name = "ptl")]
    private string projectTemplateLocation;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="RecentNewProjectSettings" /> class.
    /// </summary>
    public RecentNewProjectSettings()
    {
      this.createFolderStructure = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RecentNewProjectSettings" /> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public RecentNewProjectSettings(RecentNewProjectSettings other)
    {
      this.createFolderStructure = true;
      CloneFrom(other);
    }


    #endregion

    #region IRecentNewProjectSettings

    /// <summary>
    /// Gets or sets the project location.
    /// </summary>
    /// <value>
    /// The project location.
    /// </value>
    public string ProjectLocation
    {
      get
      {
        return projectLocation;
      }
      set
      {
        ThrowIfReadOnly();
        this.projectLocation = value;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating whether or not create a project 
    /// folder structure (Calibration, Images, Report).
    /// </summary>
    /// <value>
    /// The value indicating whether or not create a folder structure .
    /// </value>
    public bool CreateFolderStructure
    {
      get
      {
        return createFolderStructure;
      }
      set
      {
        ThrowIfReadOnly();
        this.createFolderStructure = value;
      }
    }

    /// <summary>
    /// Gets or sets the project template which is selected/last selected or last typed.
    /// </summary>
    /// <value>
    /// The project template.
    /// </value>  
    public string ProjectTemplate
    {
      get
      {
        return projectTemplate;
      }
      set
      {
        ThrowIfReadOnly();
        this.projectTemplate = value;
      }
    }

    /// <summary>
    /// Gets or sets the project template location.
    /// </summary>
    /// <value>
    /// The project template location.
    /// </value>
    public string ProjectTemplateLocation 
    {
      get
      {
        return projectTemplateLocation;
      }
      set
      {
        ThrowIfReadOnly();
        this.projectTemplateLocation = value;
      }
    }

    #endregion

    #region Equal and Makeable methods
    /// <summary>
    /// Compares this instance against another one to test for equality of the public state 
    /// only.
    /// </summary>
    /// <param name="other">
    /// The instance to compare to.
    /// </param>
    /// <returns>
    /// True if the public properties' values are equal.
    /// </returns>
    /// <remarks>
    /// All properties declared by the interface <see cref="IRecentNewProjectSettings"/> and its base-interfaces are 
    /// returned in a deterministic order, thus, this equals check can work utilizing this 
    /// order to compare the public state only.
    /// </remarks>
    public bool Equals(RecentNewProjectSettings other)
    {
      if (base.Equals(other))
      {
        return EqualsBuilder.AreEqual(this, other);
      }

      return false;
    }

    /// <summary>
    /// Checks to see if the object <paramref name="obj"/> is the same object
    /// with equivalent state as this instance.
    /// </summary>
    /// <param name="obj">The object to compare with.</param>
    /// <returns>
    /// True if the two objects are equivalent.
    /// </returns>
    /// <remarks>
    /// All properties declared by the interface <see cref="IRecentNewProjectSettings"/> and its base-interfaces are 
    /// returned in a deterministic order, thus, this equals check can work utilizing this 
    /// order to compare the public state only.
    /// </remarks>
    public override bool Equals(object obj)
    {
      return this.Equals(obj as RecentNewProjectSettings);
    }

    /// <summary>
    /// Compares two instances of <see cref="IRecentNewProjectSettings"/> for equivalence.
    /// </summary>
    /// <param name="other">The instance to compare with.</param>
    /// <returns>
    /// True if the two instances are equivalent.
    /// </returns>
    public bool Equals(IRecentNewProjectSettings other)
    {
      return RecentNewProjectSettingsMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
    /// </returns>
    /// <remarks>
    /// Only the properties declared by the interface <see cref="IRecentNewProjectSettings"/> and its 
    /// base-interfaces will participate in the calculation of the hash code.
    /// </remarks>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #region IMakeable Members

    /// <summary>
    /// Makes this instance read-only and returns it.
    /// </summary>
    public RecentNewProjectSettings AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes this instance constant and returns it.
    /// </summary>
    public RecentNewProjectSettings AsConstant()
    {
      MakeConstant();
      return this;
    }

    #endregion

    #endregion

    #region Fiels and not part of the contract

    private static readonly RecentNewProjectSettings DefaultSettingsField =
      new RecentNewProjectSettings().AsReadOnly();

    static Alrinor.Sprout.Utility.EqualsBuilder<RecentNewProjectSettings> EqualsBuilder =
    new Alrinor.Sprout.Utility.EqualsBuilder<RecentNewProjectSettings>()
      .Include(a => a.ProjectLocation)
      .Include(a => a.CreateFolderStructure)
      .Include(a => a.ProjectTemplate)
      .Include(a => a.ProjectTemplateLocation)
    .Compile();

    static Alrinor.Sprout.Utility.HashCodeBuilder<RecentNewProjectSettings> HashCodeBuilder =
    new Alrinor.Sprout.Utility.HashCodeBuilder<RecentNewProjectSettings>()
      .Include(a => a.ProjectLocation)
      .Include(a => a.CreateFolderStructure)
      .Include(a => a.ProjectTemplate)
      .Include(a => a.ProjectTemplateLocation)
    .Compile();

    #endregion
  }
}
