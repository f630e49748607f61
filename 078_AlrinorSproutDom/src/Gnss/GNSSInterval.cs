namespace Alrinor.Sprout.Dom.Gnss
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(GNSSIntervalMetadata))]
  public sealed class GNSSInterval : Entity, IGNSSInterval, IMetadataProvider, IEquatable<IGNSSInterval>, IEquatable<GNSSInterval>
  {
    [DataMember(Name = "so")]
    private GPSTime startOfOccupation;
    
    [DataMember(Name = "ot")]
    private TimeSpan occupationTime;
    
    [DataMember(Name = "ok")]
    private OccupationKind occupationKind;
    
    [DataMember(Name = "T")]
    private IGNSSTrack track;
    
    [DataMember(Name = "IKM")]
    private ITechnicalPoint initOnKnownMarker;
    
    [DataMember(Name = "co")]
    private double antennaCarrierOffset;
    
    [DataMember(Name = "ah")]
    private double antennaHeight;
    
    [DataMember(Name = "aho")]
    private double antennaHeightOffset;
    
    [DataMember(Name = "ahk")]
    private AntennaHeightKind antennaHeightKind;
    
    [DataMember(Name = "lr")]
    private TimeSpan loggingRate;
    
    [DataMember(Name = "coa")]
    private double cutOffAngle;
    
    [DataMember(Name = "MD")]
    private List<IMeteoSensor> meteo;
    
    [DataMember(Name = "TD")]
    private List<ITiltSensor> tilt;
    
    private static EqualsBuilder<GNSSInterval> EqualsBuilder;
    
    private static HashCodeBuilder<GNSSInterval> HashCodeBuilder;
    
    public GNSSInterval()
    {
      this.antennaCarrierOffset = Double.NaN;
      this.antennaHeight = Double.NaN;
      this.antennaHeightOffset = Double.NaN;
      this.cutOffAngle = Double.NaN;
    }
    
    public GNSSInterval(GNSSInterval other)
    {
      this.antennaCarrierOffset = Double.NaN;
      this.antennaHeight = Double.NaN;
      this.antennaHeightOffset = Double.NaN;
      this.cutOffAngle = Double.NaN;
      this.CloneFrom(other);
    }
    
    public GPSTime StartOfOccupation
    {
      get
      {
        return this.startOfOccupation;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.startOfOccupation = value;
      }
    }
    
    public TimeSpan OccupationTime
    {
      get
      {
        return this.occupationTime;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.occupationTime = value;
      }
    }
    
    public OccupationKind OccupationKind
    {
      get
      {
        return this.occupationKind;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.occupationKind = value;
      }
    }
    
    public IGNSSTrack Track
    {
      get
      {
        return this.track;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.track = value;
      }
    }
    
    public ITechnicalPoint InitOnKnownMarker
    {
      get
      {
        return this.initOnKnownMarker;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.initOnKnownMarker = value;
      }
    }
    
    public double AntennaCarrierOffset
    {
      get
      {
        return this.antennaCarrierOffset;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.antennaCarrierOffset = value;
      }
    }
    
    public double AntennaHeight
    {
      get
      {
        return this.antennaHeight;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.antennaHeight = value;
      }
    }
    
    public double AntennaHeightOffset
    {
      get
      {
        return this.antennaHeightOffset;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.antennaHeightOffset = value;
      }
    }
    
    public AntennaHeightKind AntennaHeightKind
    {
      get
      {
        return this.antennaHeightKind;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.antennaHeightKind = value;
      }
    }
    
    public TimeSpan LoggingRate
    {
      get
      {
        return this.loggingRate;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.loggingRate = value;
      }
    }
    
    public double CutOffAngle
    {
      get
      {
        return this.cutOffAngle;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.cutOffAngle = value;
      }
    }
    
    public List<IMeteoSensor> Meteo
    {
      get
      {
        return this.meteo;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.meteo = value;
      }
    }
    
    public List<ITiltSensor> Tilt
    {
      get
      {
        return this.tilt;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.tilt = value;
      }
    }
    
    public Boolean Equals(GNSSInterval other)
    {
      if (base.Equals((Entity)other))
      {
        return EqualsBuilder.AreEqual(this, other);
      }
      return false;
    }
    
    public override Boolean Equals(Object obj)
    {
      return Equals((obj as GNSSInterval));
    }
    
    public Boolean Equals(IGNSSInterval other)
    {
      return GNSSIntervalMetadata.AreEqual(this, other);
    }
    
    public override Int32 GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    
    public GNSSInterval AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }
    
    public GNSSInterval AsConstant()
    {
      this.MakeConstant();
      return this;
    }
    
    public GNSSInterval CreateWritableClone()
    {
      return new GNSSInterval(this);
    }
    
    static GNSSInterval()
    {
      EqualsBuilder = new EqualsBuilder<GNSSInterval>()
        .Include(x => x.StartOfOccupation)
        .Include(x => x.OccupationTime)
        .Include(x => x.OccupationKind)
        .Include(x => x.Track)
        .Include(x => x.InitOnKnownMarker)
        .Include(x => x.AntennaCarrierOffset)
        .Include(x => x.AntennaHeight)
        .Include(x => x.AntennaHeightOffset)
        .Include(x => x.AntennaHeightKind)
        .Include(x => x.LoggingRate)
        .Include(x => x.CutOffAngle)
        .Compile();
      HashCodeBuilder = new HashCodeBuilder<GNSSInterval>()
        .Include(x => x.StartOfOccupation)
        .Include(x => x.OccupationTime)
        .Include(x => x.OccupationKind)
        .Include(x => x.Track)
        .Include(x => x.InitOnKnownMarker)
        .Include(x => x.AntennaCarrierOffset)
        .Include(x => x.AntennaHeight)
        .Include(x => x.AntennaHeightOffset)
        .Include(x => x.AntennaHeightKind)
        .Include(x => x.LoggingRate)
        .Include(x => x.CutOffAngle)
        .Compile();
    }
  }
}
