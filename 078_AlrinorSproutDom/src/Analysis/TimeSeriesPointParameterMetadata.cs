namespace Alrinor.Sprout.Dom.Analysis
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Linq.Expressions;

  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;

  /// <summary>
  ///   Represents the <see cref="TimeSeriesPointParameter" /> analysis metadata.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class TimeSeriesPointParameterMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<ITimeSeriesPointParameter> EqualsBuilder;

    static TimeSeriesPointParameterMetadata()
    {
      var equalsBuilder = new EqualsBuilder<ITimeSeriesPointParameter>();
      var equalsBuilderParameter = System.Linq.Expressions.Expression.Parameter( typeof ( ITimeSeriesPointParameter ), "x" );
      EqualsBuilder = equalsBuilder
        .Include( System.Linq.Expressions.Expression.Lambda<Func<ITimeSeriesPointParameter, ICoordinateReferenceSystem>>( System.Linq.Expressions.Expression.Property( equalsBuilderParameter, typeof ( ITimeSeriesPointParameter ).GetMethod( "get_CRS", new Type[] { } ) ), new[] { equalsBuilderParameter } ) )
        .Compile();
      TimeSeriesPointParameterMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>( new Func<IDictionary<string, IPropertyMetadata>>( TimeSeriesPointParameterMetadata.CreateProperties ) );
    }

    /// <inheritdoc />
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return TimeSeriesPointParameterMetadata.properties.Value; }
    }

    /// <inheritdoc />
    public override System.Type DomType
    {
      get { return typeof(TimeSeriesPointParameter); }
    }

    /// <inheritdoc />
    public override System.Type InterfaceType
    {
      get { return typeof(ITimeSeriesPointParameter); }
    }
    /// <summary>
    ///   Determines if two <see cref="TimeSeriesPointParameter" /> instances are equal according to metadata.
    /// </summary>
    public static bool AreEqual(ITimeSeriesPointParameter a, ITimeSeriesPointParameter b)
    {
      return EqualsBuilder.AreInterfaceEqual( a, b );
    }

    /// <inheritdoc />
    public override bool AreInterfaceEqual( object a, object b )
    {
      return AreEqual( a as ITimeSeriesPointParameter, b as ITimeSeriesPointParameter );
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        { "CRS", new PropertyMetadata<ITimeSeriesPointParameter, ICoordinateReferenceSystem>("CRS", (MeasureBase) null, CheckedConstraints<ICoordinateReferenceSystem>.Empty, EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false) }
      };
    }
  }
}
