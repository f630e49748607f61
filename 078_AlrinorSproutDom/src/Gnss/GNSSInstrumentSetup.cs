using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
  /// <summary>Represents a GNSS instrument setup entity.</summary>
  [Serializable]
#pragma warning disable 618, 612
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupMetadata))]
#pragma warning restore 618, 612
  public sealed class GNSSInstrumentSetup : Setup, IGNSSInstrumentSetup
  {
    #region Fields

    private static EqualsBuilder<GNSSInstrumentSetup> EqualsBuilder;
    private static HashCodeBuilder<GNSSInstrumentSetup> HashCodeBuilder;

    [DataMember(Name = "so")]
    private GPSTime startOfOccupation;

    [DataMember(Name = "ot")]
    private TimeSpan occupationTime;

    [DataMember(Name = "ok")]
    private OccupationKind occupationKind;

    [DataMember(Name = "om")]
    private OccupationMode occupationMode;

    [DataMember(Name = "co")]
    private double antennaCarrierOffset;

    [DataMember(Name = "ah")]
    private double antennaHeight;

    [DataMember(Name = "aho")]
    private double antennaHeightOffset;

    [DataMember(Name = "ahk")]
    private AntennaHeightKind antennaHeightKind;

    [DataMember(Name = "tc")]
    private bool isTiltCompensated;

    [DataMember(Name = "I")]
    private IGNSSInterval interval;

    [DataMember(Name = "ED")]
    private IGNSSEventDescriptor eventDescriptor;

    [DataMember(Name = "eto")]
    private long eventTimeOffset;

    [DataMember(Name = "pr")]
    private PositionReferenceKind positionReferenceKind;

    [DataMember(Name = "rei")]
    private IGNSSRtkReferenceInfo rtkReferenceInfo;

    [DataMember(Name = "roi")]
    private IGNSSRtkRoverInfo rtkRoverInfo;

    [DataMember(Name = "ai")]
    private IGNSSAttitudeInfo attitudeInfo;

    [DataMember(Name = "cpa")]
    private double centeringPositionAccuracy;

    [DataMember(Name = "cha")]
    private double centeringHeightAccuracy;

    [DataMember(Name = "vrsi")]
    private IGNSSVRSInfo vRSInfo;

    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="GNSSInstrumentSetup"/> class.</summary>
    public GNSSInstrumentSetup() : base()
    {
      this.antennaCarrierOffset = Double.NaN;
      this.antennaHeight = Double.NaN;
      this.antennaHeightOffset = Double.NaN;
      this.centeringPositionAccuracy = Double.NaN;
      this.centeringHeightAccuracy = Double.NaN;
    }

    /// <summary>Initializes a new instance of the <see cref="GNSSInstrumentSetup"/> class.</summary>
    /// <param name="other">The instance to copy.</param>
    public GNSSInstrumentSetup(GNSSInstrumentSetup other) : base()
    {
      this.antennaCarrierOffset = Double.NaN;
      this.antennaHeight = Double.NaN;
      this.antennaHeightOffset = Double.NaN;
      this.centeringPositionAccuracy = Double.NaN;
      this.centeringHeightAccuracy = Double.NaN;
      CloneFrom(other);
    }

    #endregion

    #region Properties

    /// <summary>Gets or sets the start of occupation time.</summary>
    /// <value>The start of occupation time.</value>
    public GPSTime StartOfOccupation
    {
      get
      {
        return this.startOfOccupation;
      }
      set
      {
        ThrowIfReadOnly();
        this.startOfOccupation = value;
      }
    }

    /// <summary>Gets or sets the occupation time.</summary>
    /// <value>The occupation time.</value>
    public TimeSpan OccupationTime
    {
      get
      {
        return this.occupationTime;
      }
      set
      {
        ThrowIfReadOnly();
        this.occupationTime = value;
      }
    }

    /// <summary>Gets or sets the occupation kind.</summary>
    /// <value>The occupation kind.</value>
    public OccupationKind OccupationKind
    {
      get
      {
        return this.occupationKind;
      }
      set
      {
        ThrowIfReadOnly();
        this.occupationKind = value;
      }
    }

    /// <summary>Gets or sets the occupation mode.</summary>
    /// <value>The occupation mode.</value>
    public OccupationMode OccupationMode
    {
      get
      {
        return this.occupationMode;
      }
      set
      {
        ThrowIfReadOnly();
        this.occupationMode = value;
      }
    }

    /// <summary>Gets or sets the antenna carrier offset.</summary>
    /// <value>The antenna carrier offset.</value>
    public double AntennaCarrierOffset
    {
      get
      {
        return this.antennaCarrierOffset;
      }
      set
      {
        ThrowIfReadOnly();
        this.antennaCarrierOffset = value;
      }
    }

    /// <summary>Gets or sets the antenna height.</summary>
    /// <value>The antenna height.</value>
    public double AntennaHeight
    {
      get
      {
        return this.antennaHeight;
      }
      set
      {
        ThrowIfReadOnly();
        this.antennaHeight = value;
      }
    }

    /// <summary>Gets or sets the antenna height offset.</summary>
    /// <value>The antenna height offset.</value>
    public double AntennaHeightOffset
    {
      get
      {
        return this.antennaHeightOffset;
      }
      set
      {
        ThrowIfReadOnly();
        this.antennaHeightOffset = value;
      }
    }

    /// <summary>Gets or sets the antenna height kind.</summary>
    /// <value>The antenna height kind.</value>
    public AntennaHeightKind AntennaHeightKind
    {
      get
      {
        return this.antennaHeightKind;
      }
      set
      {
        ThrowIfReadOnly();
        this.antennaHeightKind = value;
      }
    }

    /// <summary>
    /// Determines whether the IGNSSInstrumentSetup is tilt compensated.
    /// </summary>
    /// <value>
    /// <c>true</c> if the IGNSSInstrumentSetup is tilt compensated; otherwise, <c>false</c>.
    /// </value>
    public bool IsTiltCompensated
    {
      get
      {
        return this.isTiltCompensated;
      }
      set
      {
        ThrowIfReadOnly();
        this.isTiltCompensated = value;
      }
    }

    /// <summary>Gets or sets the interval.</summary>
    /// <value>The interval.</value>
    public IGNSSInterval Interval
    {
      get
      {
        return this.interval;
      }
      set
      {
        ThrowIfReadOnly();
        this.interval = value;
      }
    }

    /// <summary>Gets or sets the event descriptor.</summary>
    /// <value>The event descriptor.</value>
    public IGNSSEventDescriptor EventDescriptor
    {
      get
      {
        return this.eventDescriptor;
      }
      set
      {
        ThrowIfReadOnly();
        this.eventDescriptor = value;
      }
    }

    /// <summary>Gets or sets the event time offset.</summary>
    /// <value>The event time offset.</value>
    public long EventTimeOffset
    {
      get
      {
        return this.eventTimeOffset;
      }
      set
      {
        ThrowIfReadOnly();
        this.eventTimeOffset = value;
      }
    }

    /// <summary>Gets or sets the position reference kind.</summary>
    /// <value>The position reference kind.</value>
    public PositionReferenceKind PositionReferenceKind
    {
      get
      {
        return this.positionReferenceKind;
      }
      set
      {
        ThrowIfReadOnly();
        this.positionReferenceKind = value;
      }
    }

    /// <summary>Gets or sets the RTK reference information.</summary>
    /// <value>The RTK reference information.</value>
    public IGNSSRtkReferenceInfo RtkReferenceInfo
    {
      get
      {
        return this.rtkReferenceInfo;
      }
      set
      {
        ThrowIfReadOnly();
        this.rtkReferenceInfo = value;
      }
    }

    /// <summary>Gets or sets the RTK rover information.</summary>
    /// <value>The RTK rover information.</value>
    public IGNSSRtkRoverInfo RtkRoverInfo
    {
      get
      {
        return this.rtkRoverInfo;
      }
      set
      {
        ThrowIfReadOnly();
        this.rtkRoverInfo = value;
      }
    }

    /// <summary>Gets or sets the attitude information.</summary>
    /// <value>The attitude information.</value>
    public IGNSSAttitudeInfo AttitudeInfo
    {
      get
      {
        return this.attitudeInfo;
      }
      set
      {
        ThrowIfReadOnly();
        this.attitudeInfo = value;
      }
    }

    /// <summary>Gets or sets the centering position accuracy. Must be positive.</summary>
    /// <value>The centering position accuracy.</value>
    public double CenteringPositionAccuracy
    {
      get
      {
        return this.centeringPositionAccuracy;
      }
      set
      {
        ThrowIfReadOnly();
        PositiveConstraint<Double>.ThrowIfNotSatisfied(value);
        this.centeringPositionAccuracy = value;
      }
    }

    /// <summary>Gets or sets the centering height accuracy. Must be positive.</summary>
    /// <value>The centering height accuracy.</value>
    public double CenteringHeightAccuracy
    {
      get
      {
        return this.centeringHeightAccuracy;
      }
      set
      {
        ThrowIfReadOnly();
        PositiveConstraint<Double>.ThrowIfNotSatisfied(value);
        this.centeringHeightAccuracy = value;
      }
    }

    /// <summary>Gets or sets the VRS information.</summary>
    /// <value>The VRS information.</value>
    public IGNSSVRSInfo VRSInfo
    {
      get
      {
        return this.vRSInfo;
      }
      set
      {
        ThrowIfReadOnly();
        this.vRSInfo = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>Determines whether the specified <see cref="System.Object"/> is equal to this instance.</summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as GNSSInstrumentSetup);
    }

    /// <summary>Determines whether the specified <see cref="GNSSInstrumentSetup"/> is equal to this instance.</summary>
    /// <param name="other">The <see cref="GNSSInstrumentSetup"/> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="GNSSInstrumentSetup"/> is equal to this instance; otherwise, <c>false</c>.</returns>
    public bool Equals(GNSSInstrumentSetup other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    #region IEquatable<IGNSSInstrumentSetup> Members

    /// <summary>Determines whether the specified <see cref="IGNSSInstrumentSetup"/> is equal to this instance.</summary>
    /// <param name="other">The <see cref="IGNSSInstrumentSetup"/> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="IGNSSInstrumentSetup"/> is equal to this instance; otherwise, <c>false</c>.</returns>
    public bool Equals(IGNSSInstrumentSetup other)
    {
      return GNSSInstrumentSetupMetadata.AreEqual(this, other);
    }

    #endregion

    /// <summary>Returns a hash code for this instance.</summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>Returns this instance in a read-only form.</summary>
    /// <returns>This instance.</returns>
    public new GNSSInstrumentSetup AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Marks this instance as constant and returns an instance of itself.
    /// </summary>
    /// <returns>This instance.</returns>
    public new GNSSInstrumentSetup AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>Creates a writable clone of this instance.</summary>
    /// <returns>A writable clone.</returns>
    public new GNSSInstrumentSetup CreateWritableClone()
    {
      return new GNSSInstrumentSetup(this);
    }

    /// <summary>Initializes a new instance of the <see cref="GNSSInstrumentSetup"/> class.</summary>
    /// <param name="other">The instance to copy.</param>
    public GNSSInstrumentSetup(IGNSSInstrumentSetup other) : this()
    {
      if(other == null) throw new ArgumentNullException(nameof(other));
      GNSSInstrumentSetupEntity.Copy(other, this);
    }

    #region ISetup implementation

    /// <summary>
    /// Gets a null value.
    /// </summary>
    public IPosition SetupPosition
    {
      get { return null; }
    }

    /// <summary>
    /// Gets a null value.
    /// </summary>
    public ITechnicalPoint SetupTechnicalPoint
    {
      get { return null; }
    }

    /// <summary>
    /// Gets a null value.
    /// </summary>
    public IPosition SourcePosition
    {
      get { return null; }
    }

    /// <summary>
    /// Gets a null value.
    /// </summary>
    public ITechnicalPoint SourceTechnicalPoint
    {
      get { return null; }
    }

    #endregion

    #endregion

    static GNSSInstrumentSetup()
    {
      EqualsBuilder = new EqualsBuilder<GNSSInstrumentSetup>()
        .Include(c => c.StartOfOccupation)
        .Include(c => c.OccupationTime)
        .Include(c => c.OccupationKind)
        .Include(c => c.OccupationMode)
        .Include(c => c.AntennaCarrierOffset)
        .Include(c => c.AntennaHeight)
        .Include(c => c.AntennaHeightOffset)
        .Include(c => c.AntennaHeightKind)
        .Include(c => c.IsTiltCompensated)
        .Include(c => c.Interval)
        .Include(c => c.EventDescriptor)
        .Include(c => c.EventTimeOffset)
        .Include(c => c.PositionReferenceKind)
        .Include(c => c.CenteringPositionAccuracy)
        .Include(c => c.CenteringHeightAccuracy)
        .Include(c => c.VRSInfo)
        .Compile();

      HashCodeBuilder = new HashCodeBuilder<GNSSInstrumentSetup>()
        .Include(c => c.StartOfOccupation)
        .Include(c => c.OccupationTime)
        .Include(c => c.OccupationKind)
        .Include(c => c.OccupationMode)
        .Include(c => c.AntennaCarrierOffset)
        .Include(c => c.AntennaHeight)
        .Include(c => c.AntennaHeightOffset)
        .Include(c => c.AntennaHeightKind)
        .Include(c => c.IsTiltCompensated)
        .Include(c => c.Interval)
        .Include(c => c.EventDescriptor)
        .Include(c => c.EventTimeOffset)
        .Include(c => c.PositionReferenceKind)
        .Include(c => c.CenteringPositionAccuracy)
        .Include(c => c.CenteringHeightAccuracy)
        .Include(c => c.VRSInfo)
        .Compile();
    }
  }
}
