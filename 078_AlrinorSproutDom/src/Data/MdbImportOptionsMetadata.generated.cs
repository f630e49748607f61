using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
  /// <summary>
  /// Metadata for properties of <see cref="MdbImportOptions"/>
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class MdbImportOptionsMetadata : MetadataObject
  {
    #region fields
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties
      = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    #endregion

    #region properties
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof(MdbImportOptions);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IMdbImportOptions);
      }
    }
    #endregion

    #region constructors
    static MdbImportOptionsMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IMdbImportOptions>();

      var p = Expression.Parameter(typeof(IMdbImportOptions), "p");
      EqualsBuilder = EqualsBuilder
        .Include(Expression.Lambda<Func<IMdbImportOptions, bool>>(Expression.Property(p, typeof(IMdbImportOptions).GetMethod("get_ImportDeletedPoints")), p));

      p = Expression.Parameter(typeof(IMdbImportOptions), "p");
      EqualsBuilder = EqualsBuilder
        .Include(Expression.Lambda<Func<IMdbImportOptions, bool>>(Expression.Property(p, typeof(IMdbImportOptions).GetMethod("get_MergeIntervals")), p));

      p = Expression.Parameter(typeof(IMdbImportOptions), "p");
      EqualsBuilder = EqualsBuilder
        .Include(Expression.Lambda<Func<IMdbImportOptions, bool>>(Expression.Property(p, typeof(IMdbImportOptions).GetMethod("get_EnforceCopyPredefinedAntennas")), p));

      p = Expression.Parameter(typeof(IMdbImportOptions), "p");
      EqualsBuilder = EqualsBuilder
        .Include(Expression.Lambda<Func<IMdbImportOptions, DataFilterKind>>(Expression.Property(p, typeof(IMdbImportOptions).GetMethod("get_DataFilterKind")), p));

      p = Expression.Parameter(typeof(IMdbImportOptions), "p");
      EqualsBuilder = EqualsBuilder
        .Include(Expression.Lambda<Func<IMdbImportOptions, System.DateTime>>(Expression.Property(p, typeof(IMdbImportOptions).GetMethod("get_StartDateTime")), p));

      p = Expression.Parameter(typeof(IMdbImportOptions), "p");
      EqualsBuilder = EqualsBuilder
        .Include(Expression.Lambda<Func<IMdbImportOptions, System.DateTime>>(Expression.Property(p, typeof(IMdbImportOptions).GetMethod("get_EndDateTime")), p))
      .Compile();

    }
    #endregion

    #region methods
    /// <summary>
    /// Compares the object's values, if they are equal
    /// </summary>
    public static bool AreEqual(IMdbImportOptions a, IMdbImportOptions b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Compares the object's values, if they are equal
    /// </summary>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IMdbImportOptions, b as IMdbImportOptions);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return
        new Dictionary<string, IPropertyMetadata>
        {
          {
            "ImportDeletedPoints",
            new PropertyMetadata<IMdbImportOptions, bool>("ImportDeletedPoints",
              measure: null,
              checkedConstraints: CheckedConstraints<bool>.Empty, enforcedConstraints: EnforcedConstraints<bool>.Empty
              )
          },
          {
            "MergeIntervals",
            new PropertyMetadata<IMdbImportOptions, bool>("MergeIntervals",
              measure: null,
              checkedConstraints: CheckedConstraints<bool>.Empty, enforcedConstraints: EnforcedConstraints<bool>.Empty
              )
          },
          {
            "EnforceCopyPredefinedAntennas",
            new PropertyMetadata<IMdbImportOptions, bool>("EnforceCopyPredefinedAntennas",
              measure: null,
              checkedConstraints: CheckedConstraints<bool>.Empty, enforcedConstraints: EnforcedConstraints<bool>.Empty
              )
          },
          {
            "DataFilterKind",
            new PropertyMetadata<IMdbImportOptions, DataFilterKind>("DataFilterKind",
              measure: null,
              checkedConstraints: CheckedConstraints<DataFilterKind>.Empty, enforcedConstraints: EnforcedConstraints<DataFilterKind>.Empty
              )
          },
          {
            "StartDateTime",
            new PropertyMetadata<IMdbImportOptions, System.DateTime>("StartDateTime",
              measure: new Alrinor.Sprout.Model.Measures.DateTime(default(DateTimeFormat)),
              checkedConstraints: CheckedConstraints<System.DateTime>.Empty, enforcedConstraints: EnforcedConstraints<System.DateTime>.Empty
              )
          },
          {
            "EndDateTime",
            new PropertyMetadata<IMdbImportOptions, System.DateTime>("EndDateTime",
              measure: new Alrinor.Sprout.Model.Measures.DateTime(default(DateTimeFormat)),
              checkedConstraints: CheckedConstraints<System.DateTime>.Empty, enforcedConstraints: EnforcedConstraints<System.DateTime>.Empty
              )
          },
        }
      ;
    }
    #endregion

    #region fields
    private static EqualsBuilder<IMdbImportOptions> EqualsBuilder;
    #endregion
  }
}
