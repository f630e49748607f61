namespace Alrinor.Sprout.Dom.Analysis
{
  using System;
  using System.CodeDom.Compiler;
  using System.Runtime.Serialization;

  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;

  /// <summary>
  ///   Represents a dom analysis time-series-point result.
  /// </summary>
  [Serializable]
  [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
  [MetadataType( typeof ( TimeSeriesPointResultMetadata ) )]
  public sealed class TimeSeriesPointResult : Result, ITimeSeriesPointResult
  {
    private static EqualsBuilder<TimeSeriesPointResult> EqualsBuilder;
    private static HashCodeBuilder<TimeSeriesPointResult> HashCodeBuilder;

    [DataMember( Name = "TSP" )]
    private ITimeSeriesPointParameter parameter;

    [DataMember( Name = "TSS" )]
    private ITimeSeriesPointStatistics statistics;

    /// <summary>
    ///   Initializes a new instance of the <see cref = "TimeSeriesPointResult" /> class.
    /// </summary>
    public TimeSeriesPointResult()
    {
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref = "TimeSeriesPointResult" /> class as a clone of an existing instance.
    /// </summary>
    public TimeSeriesPointResult( TimeSeriesPointResult other )
    {
      this.CloneFrom( other );
    }

    /// <summary>
    ///   Parameter.
    /// </summary>
    /// <value>
    ///   <see cref = "ITimeSeriesPointParameter" />. Gets or sets the TSPR's parameters.
    /// </value>
    public ITimeSeriesPointParameter Parameter
    {
      get { return this.parameter; }
      set
      {
        this.ThrowIfReadOnly();
        this.parameter = value;
      }
    }

    /// <summary>
    ///   Statistics.
    /// </summary>
    /// <value>
    ///   <see cref = "ITimeSeriesPointStatistics" />. Gets or sets the TSPR's statistics.
    /// </value>
    public ITimeSeriesPointStatistics Statistics
    {
      get { return this.statistics; }
      set
      {
        this.ThrowIfReadOnly();
        this.statistics = value;
      }
    }

    /// <inheritdoc />
    public bool Equals( TimeSeriesPointResult other )
    {
      if ( !base.Equals( (Result) other ) )
      {
        return false;
      }

      return EqualsBuilder.AreEqual( this, other );
    }

    /// <inheritdoc />
    public override bool Equals( object obj )
    {
      return this.Equals( obj as TimeSeriesPointResult );
    }

    /// <inheritdoc />
    public bool Equals( ITimeSeriesPointResult other )
    {
      return TimeSeriesPointResultMetadata.AreEqual( this, other );
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode( this, base.GetHashCode() );
    }

    /// <inheritdoc />
    public TimeSeriesPointResult AsReadOnly()
    {
      this.MakeReadOnly();

      return this;
    }

    /// <inheritdoc />
    public TimeSeriesPointResult AsConstant()
    {
      this.MakeConstant();

      return this;
    }

    /// <inheritdoc />
    public TimeSeriesPointResult CreateWritableClone()
    {
      return new TimeSeriesPointResult( this );
    }

    static TimeSeriesPointResult()
    {
      TimeSeriesPointResult.EqualsBuilder = new EqualsBuilder<TimeSeriesPointResult>().Compile();
      TimeSeriesPointResult.HashCodeBuilder = new HashCodeBuilder<TimeSeriesPointResult>().Compile();
    }
  }
}
