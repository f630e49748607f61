namespace Alrinor.Sprout.Dom.Analysis
{
  using System;
  using System.CodeDom.Compiler;
  using System.Runtime.Serialization;

  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  /// <summary>
  ///   Represents a time-series-point analysis parameter.
  /// </summary>
  [Serializable]
  [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
  [MetadataType( typeof ( TimeSeriesPointParameterMetadata ) )]
  public sealed class TimeSeriesPointParameter : DomainObject, ITimeSeriesPointParameter
  {
    private static EqualsBuilder<TimeSeriesPointParameter> EqualsBuilder;
    private static HashCodeBuilder<TimeSeriesPointParameter> HashCodeBuilder;

    [DataMember( Name = "crs" )]
    private ICoordinateReferenceSystem cRS;

    /// <summary>
    ///   Initializes a new instance of the <see cref = "TimeSeriesPointParameter" /> class.
    /// </summary>
    public TimeSeriesPointParameter()
    {
      this.cRS = CoordinateReferenceSystem.LocalGrid;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref = "TimeSeriesPointParameter" /> class as a clone of an existing instance.
    /// </summary>
    public TimeSeriesPointParameter( TimeSeriesPointParameter other )
    {
      this.cRS = CoordinateReferenceSystem.LocalGrid;

      this.CloneFrom( other );
    }

    /// <summary>
    ///   Frame.
    /// </summary>
    /// <value>
    ///   <see cref = "ICoordinateReferenceSystem" />. An entity providing call geometric properties.
    /// </value>
    public ICoordinateReferenceSystem CRS
    {
      get { return this.cRS; }
      set
      {
        this.ThrowIfReadOnly();
        this.cRS = value;
      }
    }

    /// <inheritdoc />
    public bool Equals( TimeSeriesPointParameter other )
    {
      if ( other == null || other.GetType() != this.GetType() )
      {
        return false;
      }

      return EqualsBuilder.AreEqual( this, other );
    }

    /// <inheritdoc />
    public override bool Equals( object obj )
    {
      return this.Equals( obj as TimeSeriesPointParameter );
    }

    /// <inheritdoc />
    public bool Equals( ITimeSeriesPointParameter other )
    {
      return TimeSeriesPointParameterMetadata.AreEqual( this, other );
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode( this, this.GetType().GetHashCode() );
    }

    /// <inheritdoc />
    public TimeSeriesPointParameter AsReadOnly()
    {
      this.MakeReadOnly();

      return this;
    }

    /// <inheritdoc />
    public TimeSeriesPointParameter AsConstant()
    {
      this.MakeConstant();

      return this;
    }

    /// <inheritdoc />
    public TimeSeriesPointParameter CreateWritableClone()
    {
      return new TimeSeriesPointParameter( this );
    }

    static TimeSeriesPointParameter()
    {
      var equalsBuilder = new EqualsBuilder<TimeSeriesPointParameter>();
      var equalsBuilderParameter = System.Linq.Expressions.Expression.Parameter( typeof ( TimeSeriesPointParameter ), "x" );
      EqualsBuilder = equalsBuilder
        .Include( System.Linq.Expressions.Expression.Lambda<Func<TimeSeriesPointParameter, ICoordinateReferenceSystem>>( System.Linq.Expressions.Expression.Property( equalsBuilderParameter, typeof ( TimeSeriesPointParameter ).GetMethod( "get_CRS", new Type[] { } ) ), new[] { equalsBuilderParameter } ) )
        .Compile();
      var hashCodeBuilder = new HashCodeBuilder<TimeSeriesPointParameter>();
      var hashCodeBuilderParameter = System.Linq.Expressions.Expression.Parameter( typeof ( TimeSeriesPointParameter ), "x" );
      HashCodeBuilder = hashCodeBuilder
        .Include( System.Linq.Expressions.Expression.Lambda<Func<TimeSeriesPointParameter, ICoordinateReferenceSystem>>( System.Linq.Expressions.Expression.Property( hashCodeBuilderParameter, typeof ( TimeSeriesPointParameter ).GetMethod( "get_CRS", new Type[] { } ) ), new[] { hashCodeBuilderParameter } ) )
        .Compile();
    }
  }
}
