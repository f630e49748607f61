using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  // NOTE: Automatically generated from metadata specification "RecentNewProjectSettings"
  // and Sprout Code Generator

  /// <summary>
  /// Provides access to the metadata associated with the model type
  /// <see cref="Alrinor.Sprout.Dom.Persistence.Settings.RecentNewProjectSettings" />.
  /// </summary>
  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
  public sealed class RecentNewProjectSettingsMetadata : MetadataObject
  {
    #region Properties

    static Lazy<IDictionary<string, IPropertyMetadata>> properties =
      new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    /// <summary>
    /// Gets the metadata associated with the properties declared by the model type
    /// <see cref="Alrinor.Sprout.Dom.Persistence.Settings.RecentNewProjectSettings" />.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    /// <summary>
    /// Gets the model type described by this metadata.
    /// </summary>
    public override Type DomType
    {
      get { return typeof(RecentNewProjectSettings); }
    }

    /// <summary>
    /// Gets the interface type described by this metadata.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof(IRecentNewProjectSettings); }
    }

    #endregion

    #region AreEqual

    private static EqualsBuilder<IRecentNewProjectSettings> EqualsBuilder =
      new EqualsBuilder<IRecentNewProjectSettings>()
        .Include(a => a.ProjectLocation)
        .Include(a => a.CreateFolderStructure)
        .Include(a => a.ProjectTemplate)
        .Include(a => a.ProjectTemplateLocation)
      .Compile();

    /// <summary>
    /// Checks to see if the two instances of
    /// <see cref="IRecentNewProjectSettings" />
    /// are equal.
    /// </summary>
    /// <param name="a">
    /// The first instance of <see cref="IRecentNewProjectSettings" />.
    /// </param>
    /// <param name="b">
    /// The seconds instance of <see cref="IRecentNewProjectSettings" />.
    /// </param>
    /// <returns>
    /// True if the two instances are equal
    /// </returns>
    public static bool AreEqual(IRecentNewProjectSettings a, IRecentNewProjectSettings b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Checks to see if the two instances are equal.
    /// </summary>
    /// <param name="a">The first instance.</param>
    /// <param name="b">The seconds instance.</param>
    /// <returns>
    /// True if the two instances are equal
    /// </returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRecentNewProjectSettings, b as IRecentNewProjectSettings);
    }

    #endregion

    #region Helpers

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        {
          "ProjectLocation", new PropertyMetadata<IRecentNewProjectSettings, string>(
            "ProjectLocation",
            null,
            CheckedConstraints<string>.Empty,
            EnforcedConstraints<string>.Empty,
            false)
        },
        {
          "CreateFolderStructure", new PropertyMetadata<IRecentNewProjectSettings, bool>(
            "CreateFolderStructure",
            null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false)
        },
        {
          "ProjectTemplate", new PropertyMetadata<IRecentNewProjectSettings, string>(
            "ProjectTemplate",
            null,
            CheckedConstraints<string>.Empty,
            EnforcedConstraints<string>.Empty,
            false)
        },
        {
          "ProjectTemplateLocation", new PropertyMetadata<IRecentNewProjectSettings, string>(
            "ProjectTemplateLocation",
            null,
            CheckedConstraints<string>.Empty,
            EnforcedConstraints<string>.Empty,
            false)
        }
      };
    }

    #endregion
  }
}
