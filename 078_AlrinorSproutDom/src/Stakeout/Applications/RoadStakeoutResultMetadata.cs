using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Reflection;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class RoadStakeoutResultMetadata: MetadataObject
  {
    private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
    private static EqualsBuilder<IRoadStakeoutResult> EqualsBuilder;
    static RoadStakeoutResultMetadata()
    {
      var parameter = Expression.Parameter(typeof(IRoadStakeoutResult), "instance");
      EqualsBuilder = new EqualsBuilder<IRoadStakeoutResult>()
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, IPosition>>(Expression.Property(parameter, typeof(IRoadStakeoutResult).GetMethod("get_DesignPosition")), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, (MethodInfo)MethodInfo.GetMethodFromHandle(typeof(IRoadStakeoutResult).GetMethod("get_DeltaNorthing").MethodHandle)), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, (MethodInfo)MethodInfo.GetMethodFromHandle(typeof(IRoadStakeoutResult).GetMethod("get_DeltaEasting").MethodHandle)), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, (MethodInfo)MethodInfo.GetMethodFromHandle(typeof(IRoadStakeoutResult).GetMethod("get_DeltaHeight").MethodHandle)), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, (MethodInfo)MethodInfo.GetMethodFromHandle(typeof(IRoadStakeoutResult).GetMethod("get_SlopeDistance").MethodHandle)), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, (MethodInfo)MethodInfo.GetMethodFromHandle(typeof(IRoadStakeoutResult).GetMethod("get_VerticalDistance").MethodHandle)), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, (MethodInfo)MethodInfo.GetMethodFromHandle(typeof(IRoadStakeoutResult).GetMethod("get_HorizontalDistance").MethodHandle)), parameter))
          .Include(Expression.Lambda<Func<IRoadStakeoutResult, double>>(Expression.Property(parameter, typeof(IRoadStakeoutResult).GetMethod("get_Azimuth")), parameter))
          .Compile();
    }

    public override IDictionary<String, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    /// <summary>
    /// <para>Returns the domType that corresponds to this metadata.</para>
    /// </summary>
    /// <returns>The domType that corresponds to this metadata</returns>
    public override Type DomType
    {
      get
      {
        return typeof(RoadStakeoutResult);
      }
    }

    /// <summary>
    /// <para>Returns the interface type that corresponds to this metadata.</para>
    /// </summary>
    /// <returns>The interface type that corresponds to this metadata.</returns>
    public override Type InterfaceType
    {
      get
      {
        return typeof(IRoadStakeoutResult);
      }
    }

    /// <summary>
    /// <para>Returns true iff the specified instances have equal data with respect to this metadata.</para>
    /// </summary>
    /// <param name="a">Instance a</param>
    /// <param name="b">Instance b</param>
    /// <returns>True when the instances are equal</returns>
    public static bool AreEqual(IRoadStakeoutResult a, IRoadStakeoutResult b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b)) {
        return RoadSurveyResultMetadata.AreEqual(a, b);
      }
      return false;
    }

    /// <summary>
    /// <para>Returns true iff the specified instances have equal data with respect to this metadata. The instances are
    /// cast to the appropriate type.</para>
    /// </summary>
    /// <param name="a">Instance a</param>
    /// <param name="b">Instance b</param>
    /// <returns>True when the instances are equal</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual((a as IRoadStakeoutResult), (b as IRoadStakeoutResult));
    }

    private static Dictionary<String, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<String, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new [] {typeof(RoadSurveyResult)})) {
        { "DesignPosition" , new PropertyMetadata<IRoadStakeoutResult, IPosition>("DesignPosition", new Ordinate(), CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false) },
        { "DeltaNorthing" , new PropertyMetadata<IRoadStakeoutResult, double>("DeltaNorthing", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "DeltaEasting" , new PropertyMetadata<IRoadStakeoutResult, double>("DeltaEasting", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "DeltaHeight" , new PropertyMetadata<IRoadStakeoutResult, double>("DeltaHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "SlopeDistance" , new PropertyMetadata<IRoadStakeoutResult, double>("SlopeDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "VerticalDistance" , new PropertyMetadata<IRoadStakeoutResult, double>("VerticalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "HorizontalDistance" , new PropertyMetadata<IRoadStakeoutResult, double>("HorizontalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "Azimuth" , new PropertyMetadata<IRoadStakeoutResult, double>("Azimuth", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
      };
    }

    public RoadStakeoutResultMetadata()
    {
    }
  }
}
