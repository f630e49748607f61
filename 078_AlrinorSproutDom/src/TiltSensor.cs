using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom {
  /// <summary>
  /// Represents a COTS tilt sensor
  /// </summary>
  [Serializable]
  [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(TiltSensorMetadata))]
  public sealed class TiltSensor : DomainObject, ITiltSensor, IMetadataProvider, IEquatable<ITiltSensor>, IEquatable<TiltSensor> {
    /// <summary>
    /// The equals builder, defined once for efficiency
    /// </summary>
    private static readonly EqualsBuilder<TiltSensor> EqualsBuilder = new EqualsBuilder<TiltSensor>()
      .Include(t => t.Created)
      .Include(t => t.Epoch)
      .Include(t => t.SerialNumber)
      .Include(t => t.SensorTemperature)
      .Include(t => t.NorthTilt)
      .Include(t => t.EastTilt)
      .Compile();

    /// <summary>
    /// The hash code builder, defined once for efficiency
    /// </summary>
    private static readonly HashCodeBuilder<TiltSensor> HashCodeBuilder = new HashCodeBuilder<TiltSensor>()
      .Include(t => t.Created)
      .Include(t => t.Epoch)
      .Include(t => t.SerialNumber)
      .Include(t => t.SensorTemperature)
      .Include(t => t.NorthTilt)
      .Include(t => t.EastTilt)
      .Compile();

    /// <summary>
    /// Local cache of Created property
    /// </summary>
    [DataMember(Name = "dt")]
    private DateTime created;

    /// <summary>
    /// Local cache of Epoch property
    /// </summary>
    [DataMember(Name = "e")]
    private GPSTime epoch;

    /// <summary>
    /// Local cache of SerialNumber property
    /// </summary>
    [DataMember(Name = "sn")]
    private string serialNumber;

    /// <summary>
    /// Local cache of SensorTemperature property
    /// </summary>
    [DataMember(Name = "st")]
    private double sensorTemperature;

    /// <summary>
    /// Local cache of NorthTilt property
    /// </summary>
    [DataMember(Name = "nt")]
    private double northTilt;

    /// <summary>
    /// Local cache of EastTilt property
    /// </summary>
    [DataMember(Name = "et")]
    private double eastTilt;

    /// <summary>
    /// Construct an instance
    /// </summary>
    public TiltSensor() : base() {
      sensorTemperature = Double.NaN;
      northTilt = Double.NaN;
      eastTilt = Double.NaN;
    }

    /// <summary>
    /// Construct a writable deep clone instance from an existing instance
    /// </summary>
    /// <param name="other">An existing instance</param>
    public TiltSensor(TiltSensor other) {
      sensorTemperature = Double.NaN;
      northTilt = Double.NaN;
      eastTilt = Double.NaN;
      this.CloneFrom(other);
    }

    /// <summary>
    /// Gets or sets the Created value
    /// </summary>
    public DateTime Created {
      get { return this.created; }
      set {
        ThrowIfReadOnly();
        this.created = value;
      }
    }

    /// <summary>
    /// Gets or sets the Epoch value
    /// </summary>
    public GPSTime Epoch {
      get { return this.epoch; }
      set {
        ThrowIfReadOnly();
        this.epoch = value;
      }
    }

    /// <summary>
    /// Gets or sets the SerialNumber value
    /// </summary>
    public string SerialNumber {
      get { return this.serialNumber; }
      set {
        ThrowIfReadOnly();
        this.serialNumber = value;
      }
    }

    /// <summary>
    /// Gets or sets the SensorTemperature value
    /// </summary>
    public double SensorTemperature {
      get { return this.sensorTemperature; }
      set {
        ThrowIfReadOnly();
        this.sensorTemperature = value;
      }
    }

    /// <summary>
    /// Gets or sets the NorthTilt value
    /// </summary>
    public double NorthTilt {
      get { return this.northTilt; }
      set {
        ThrowIfReadOnly();
        this.northTilt = value;
      }
    }

    /// <summary>
    /// Gets or sets the EastTilt value
    /// </summary>
    public double EastTilt {
      get { return this.eastTilt; }
      set {
        ThrowIfReadOnly();
        this.eastTilt = value;
      }
    }

    /// <summary>
    /// Determine equality
    /// </summary>
    /// <param name="other">The other instance, possibly null</param>
    /// <returns>True if equals</returns>
    public bool Equals(TiltSensor other) {
      return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
    }

    /// <inheritdoc />
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "This is a false positive caused because Equals(TiltSensor) will return false for null")]
    public override bool Equals(object obj) {
      return Equals(obj as TiltSensor);
    }

    /// <inheritdoc />
    public bool Equals(ITiltSensor other) {
      return TiltSensorMetadata.AreEqual(this, other);
    }

    /// <inheritdoc />
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Get this instance as a read-only domain object
    /// </summary>
    /// <returns>This instance</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public TiltSensor AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Get this instance as a constant domain object
    /// </summary>
    /// <returns>This instance</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public TiltSensor AsConstant() {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Create a deep writable clone of this instance
    /// </summary>
    /// <returns>A clone of this instance</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public TiltSensor CreateWritableClone() {
      return new TiltSensor(this);
    }
  }
}
