using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
  /// <summary>
  /// Represents a baseline measurement.
  /// <para/>
  /// Level 1 Instrument reference:  23.1.1 Realise Measurements  223
  /// <para/>
  /// V06.09
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(GNSSMeasurementMetadata))]
  [Serializable]
  public abstract class GNSSMeasurementEntity : MeasurementEntity, IGNSSMeasurement, IEquatable<GNSSMeasurementEntity>
  {
    private static readonly EqualsBuilder<GNSSMeasurementEntity> EqualsBuilder = new EqualsBuilder<GNSSMeasurementEntity>().Compare(GNSSMeasurementMetadata.AreEqual);
    private static readonly HashCodeBuilder<GNSSMeasurementEntity> HashCodeBuilder = new HashCodeBuilder<GNSSMeasurementEntity>().Compare(GNSSMeasurementMetadata.GetHashCode);

    [DataMember(Name = "so")]
    private GPSTime startOfOccupation;

    private double dX = double.NaN;

    private double dY = double.NaN;

    private double dZ = double.NaN;

    [DataMember(Name = "Q")]
    private IQuality quality;

    [DataMember(Name = "bf")]
    private GNSSBaselineFlags baselineFlags;

    [DataMember(Name = "su")]
    private SatelliteSystem systemUsed;

    [DataMember(Name = "suf")]
    private SatelliteSystem systemUsedToFix;

    [DataMember(Name = "pt")]
    private PositionKind positionKind;

    [DataMember(Name = "fq")]
    private FrequencyBand frequencyBand;


    /// <summary>
    /// Creates a new duplicated instance of the object.
    /// </summary>
    /// <param name="other">The empty object to copy data from.</param>
    protected GNSSMeasurementEntity(GNSSMeasurementEntity other)
    {
      CloneFrom(other);
    }

    /// <summary>
    /// Compares two entities for equality.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns> true if the current object is equal to the other others parameter; otherwise, false.</returns>
    public bool Equals(GNSSMeasurementEntity other)
    {
      if (base.Equals(other))
      {
        return EqualsBuilder.AreEqual(this, other);
      }

      return false;
    }

    /// <summary>
    /// Compares two entities for equality.
    /// </summary>
    /// <param name="obj">An object to compare with this object.</param>
    /// <returns> true if the current object is equal to the other others parameter; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as GNSSMeasurementEntity);
    }

    /// <summary>
    /// Gets if the other object compares identical to the current object
    /// </summary>
    /// <param name="other">The object to compare to</param>
    /// <returns>true if the object is identical</returns>
    public bool Equals(IGNSSMeasurement other)
    {
      return GNSSMeasurementMetadata.AreEqual(this, other);
    }

    /// <summary>Serves as a hash function for a particular type. </summary>
    /// <returns>A hash code for the current <see cref="T:System.Object" />.</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSMeasurementEntity"/> class.
    /// </summary>
    protected GNSSMeasurementEntity()
    {
    }

    /// <summary>
    /// Gets or sets the source Instrument Setup of the extended measurement.
    /// </summary>
    /// <value>
    /// The source Instrument Setup to set.
    /// </value>
    public override ISetup Source
    {
      get
      {
        return base.Source;
      }

      set
      {
        if (!(value is IGNSSInstrumentSetup))
        {
          throw new ArgumentException(Resources.GNSSMeasurement_ExpectedGnssInstrumentSetup);
        }

        base.Source = value;
      }
    }

    /// <summary>
    /// Gets or sets the target point Setup of the extended measurement.
    /// </summary>
    /// <value>
    /// The target point Setup to set.
    /// </value>
    public override ISetup Target
    {
      get
      {
        return base.Target;
      }

      set
      {
        if (!(value is IGNSSTarget))
        {
          if (!(value is IGNSSInstrumentSetup))
          {
            throw new ArgumentException(Resources.GNSSMeasurement_ExpectedGnssInstrumentSetup);
          }
        }

        base.Target = value;
      }
    }

    /// <summary>
    /// Gets or sets the starts of occupation.
    /// </summary>
    /// <value>
    /// The starts of occupation.
    /// </value>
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

    /// <summary>
    /// Gets or sets the difference in steight line DX.
    /// </summary>
    /// <value>
    /// The difference in steight line DX.
    /// </value>
    public double DX
    {
      get
      {
        return this.dX;
      }

      set
      {
        ThrowIfReadOnly();
        this.dX = value;
      }
    }

    /// <summary>
    /// Gets or sets the difference in steight line DY.
    /// </summary>
    /// <value>
    /// The difference in steight line DY.
    /// </value>
    public double DY
    {
      get
      {
        return this.dY;
      }

      set
      {
        ThrowIfReadOnly();
        this.dY = value;
      }
    }

    /// <summary>
    /// Gets or sets the difference in steight line DZ.
    /// </summary>
    /// <value>
    /// The difference in steight line DZ.
    /// </value>
    public double DZ
    {
      get
      {
        return this.dZ;
      }

      set
      {
        ThrowIfReadOnly();
        this.dZ = value;
      }
    }

    /// <summary>
    /// Gets or sets information about the quality of the measurement.
    /// </summary>
    /// <value>
    /// The quality of the measurement.
    /// </value>
    public IQuality Quality
    {
      get
      {
        return this.quality;
      }

      set
      {
        ThrowIfReadOnly();
        this.quality = value; // reference copy
      }
    }

    /// <summary>
    /// Gets or sets the baseline flags.
    /// </summary>
    /// <value>
    /// The baseline flags.
    /// </value>
    public GNSSBaselineFlags BaselineFlags
    {
      get
      {
        return this.baselineFlags;
      }

      set
      {
        ThrowIfReadOnly();
        this.baselineFlags = value;
      }
    }

    /// <summary>
    /// Gets or sets the system used.
    /// </summary>
    /// <value>
    /// The system used.
    /// </value>
    public SatelliteSystem SystemUsed
    {
      get
      {
        return this.systemUsed;
      }

      set
      {
        ThrowIfReadOnly();
        this.systemUsed = value;
      }
    }

    /// <summary>
    /// Gets or sets the system used to fix.
    /// </summary>
    /// <value>
    /// The system used to fix.
    /// </value>
    public SatelliteSystem SystemUsedToFix
    {
      get
      {
        return this.systemUsedToFix;
      }

      set
      {
        ThrowIfReadOnly();
        this.systemUsedToFix = value;
      }
    }

    /// <summary>
    /// Gets or sets the kind of position.
    /// </summary>
    /// <value>
    /// The kind of position.
    /// </value>
    public PositionKind PositionKind
    {
      get
      {
        return this.positionKind;
      }

      set
      {
        ThrowIfReadOnly();
        this.positionKind = value;
      }
    }

    /// <summary>
    /// Gets or sets the frequency band.
    /// </summary>
    /// <value>
    /// The frequency band.
    /// </value>
    public FrequencyBand FrequencyBand
    {
      get
      {
        return this.frequencyBand;
      }

      set
      {
        ThrowIfReadOnly();
        this.frequencyBand = value;
      }
    }
  }
}
