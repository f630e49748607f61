using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Project
{
  /// <summary>
  /// Metadata implementation for ProjectReference.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class ProjectReferenceMetadata : MetadataObject
  {
    #region Fields
    
    /// <summary>
    /// Backing store for <see cref="Properties"/> getter.
    /// </summary>
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    
    /// <summary>
    /// Static equality builder for efficient equality comparison.
    /// </summary>
    private static readonly EqualsBuilder<IProjectReference> EqualsBuilder;

    #endregion
    
    #region Constructors

    static ProjectReferenceMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      var x = Expression.Parameter(typeof(IProjectReference), "x");
      EqualsBuilder = new EqualsBuilder<IProjectReference>()
        .Include(Expression.Lambda<Func<IProjectReference, IStorageReference>>(Expression.Property(x, typeof(IProjectReference).GetMethod("get_Storage", new Type[] { })), x))
          
        .Include(Expression.Lambda<Func<IProjectReference, string>>(Expression.Property(x, typeof(IProjectReference).GetMethod("get_Location", new Type[] { })), x))
          
        .Compile();
    }

    #endregion

    #region Properties

    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    public override Type DomType => typeof(ProjectReference);

    public override Type InterfaceType => typeof(Alrinor.Sprout.Dom.Project.IProjectReference);

    #endregion

    #region Comparison

    public static bool AreEqual(IProjectReference a, IProjectReference b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IProjectReference, b as IProjectReference);
    }

    #endregion

    #region CreateProperties

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        { "ProjectMetadata", new PropertyMetadata<IProjectReference, IProjectMetadata>("ProjectMetadata", null, CheckedConstraints<IProjectMetadata>.Empty, EnforcedConstraints<IProjectMetadata>.Empty, false) },
        { "Storage", new PropertyMetadata<IProjectReference, IStorageReference>("Storage", null, CheckedConstraints<IStorageReference>.Empty, EnforcedConstraints<IStorageReference>.Empty, false) },
        { "Location", new PropertyMetadata<IProjectReference, string>("Location", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
      };
    }

    #endregion
  }
}
