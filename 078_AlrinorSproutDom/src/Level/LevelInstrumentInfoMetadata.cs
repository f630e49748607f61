using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
  /// <summary>
  /// Represents the metadata for a <see cref="ILevelInstrumentInfo"/> property.
  /// </summary>
  [Serializable]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class LevelInstrumentInfoMetadata : MetadataObject
  {
    static LevelInstrumentInfoMetadata()
    {
      EqualsBuilder<ILevelInstrumentInfo> eqb = new EqualsBuilder<ILevelInstrumentInfo>();
      ParameterExpression instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      eqb = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, System.DateTime>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_Created")), instace));
instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      eqb = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, string>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_Manufacturer")), instace));
instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      eqb = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, string>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_Name")), instace));
instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      eqb = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, string>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_Type")), instace));
instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      eqb = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, string>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_SerialNumber")), instace));
instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      eqb = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, VersionInfo>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_FirmwareVersion")), instace));
instace = Expression.Parameter(typeof(ILevelInstrumentInfo), "i");
      EqualsBuilder = eqb.Include(Expression.Lambda<Func<ILevelInstrumentInfo, double>>(Expression.Property(instace, typeof(ILevelInstrumentInfo).GetMethod("get_CollimationError")), instace)).Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

    /// <summary>
    /// Gets the collection of metadata for the properties of <see cref="ILevelInstrumentInfo"/>.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    /// <summary>
    /// Gets the metadata object corresponding to directly derived type.
    /// </summary>
    public override Type DomType
    {
      get { return typeof(LevelInstrumentInfo); }
    }

    /// <summary>
    /// Gets the interface type on which this metadata object is based.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof(ILevelInstrumentInfo); }
    }

    /// <summary>
    /// Determines whether <paramref name="a"/> and <paramref name="b"/> are "equal".
    /// Please have a look at the source code for more information.
    /// </summary>
    public static bool AreEqual(ILevelInstrumentInfo a, ILevelInstrumentInfo b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as ILevelInstrumentInfo, b as ILevelInstrumentInfo);
    }

    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<ILevelInstrumentInfo> EqualsBuilder;

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
        {
          {
            "Created", new PropertyMetadata<ILevelInstrumentInfo, System.DateTime>(
              "Created"                   ,
              new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime)           ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.DateTime>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.DateTime>.Empty  ,
              false                                                                         )
          },
          {
            "Manufacturer", new PropertyMetadata<ILevelInstrumentInfo, string>(
              "Manufacturer"                  ,
              null                           ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty  ,
              false                                                                     )
          },
          {
            "Name", new PropertyMetadata<ILevelInstrumentInfo, string>(
              "Name"                  ,
              null                           ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty  ,
              false                                                                     )
          },
          {
            "Type", new PropertyMetadata<ILevelInstrumentInfo, string>(
              "Type"                  ,
              null                           ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty  ,
              false                                                                     )
          },
          {
            "SerialNumber", new PropertyMetadata<ILevelInstrumentInfo, string>(
              "SerialNumber"                  ,
              null                           ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty  ,
              false                                                                     )
          },
          {
            "FirmwareVersion", new PropertyMetadata<ILevelInstrumentInfo, VersionInfo>(
              "FirmwareVersion"                   ,
              null              ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<VersionInfo>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<VersionInfo>.Empty  ,
              false                                                                         )
          },
          {
            "CollimationError", new PropertyMetadata<ILevelInstrumentInfo, double>(
              "CollimationError"                   ,
              new Angle(true) ,
              Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty   ,
              Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty  ,
              false                                                                         )
          }
        };
    }
  }
}
