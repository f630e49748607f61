using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Linq;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
  /// <summary>
  /// Describes a GNSS instrument. This data might be slightly invalid as it is usually
  /// retrieved during connection to a messaging client. Invalidities could occur, if a
  /// client, which adds/modifies messages to this data set, fails to update this message.
  /// </summary>
  [Serializable]
  [MetadataType(typeof(GNSSInstrumentInfoMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSInstrumentInfo : DomainObject, IGNSSInstrumentInfo, IEquatable<GNSSInstrumentInfo>
  {
    #region private fields
    private static EqualsBuilder<GNSSInstrumentInfo> EqualsBuilder;
    private static HashCodeBuilder<GNSSInstrumentInfo> HashCodeBuilder;

    [DataMember(Name = "dt")]
    private DateTime created;
    [DataMember(Name = "csid")]
    private int characterSetId;
    [DataMember(Name = "bv")]
    private VersionInfo bootVersion;
    [DataMember(Name = "fv")]
    private VersionInfo firmwareVersion;
    [DataMember(Name = "mev")]
    private VersionInfo measurementEngineVersion;
    [DataMember(Name = "igsn")]
    private string iGSName;
    [DataMember(Name = "en")]
    private string equipmentName;
    [DataMember(Name = "ii")]
    private string instrumentId;
    [DataMember(Name = "sn")]
    private string serialNumber;
    [DataMember(Name = "csn")]
    private string creatorSoftwareName;
    [DataMember(Name = "csv")]
    private VersionInfo creatorSoftwareVersion;
    [DataMember(Name = "bcf")]
    private FrequencyBand badCodeFrequencies;
    [DataMember(Name = "fsck")]
    private PhaseShiftCorrectionKind phaseShiftCorrectionKind;
    [DataMember(Name = "gcpbc")]
    private Dictionary<Signal, double> glonassCodePhaseBiasCorrections;
    #endregion

    #region constructors
    static GNSSInstrumentInfo()
    {
      EqualsBuilder = new EqualsBuilder<GNSSInstrumentInfo>()
        .Include(x => x.Created)
        .Include(x => x.CharacterSetId)
        .Include(x => x.BootVersion)
        .Include(x => x.FirmwareVersion)
        .Include(x => x.MeasurementEngineVersion)
        .Include(x => x.IGSName)
        .Include(x => x.EquipmentName)
        .Include(x => x.InstrumentId)
        .Include(x => x.SerialNumber)
        .Include(x => x.CreatorSoftwareName)
        .Include(x => x.CreatorSoftwareVersion)
        .Include(x => x.BadCodeFrequencies)
        .Include(x => x.PhaseShiftCorrectionKind)
        .Compile();
      HashCodeBuilder = new HashCodeBuilder<GNSSInstrumentInfo>()
        .Include(x => x.Created)
        .Include(x => x.CharacterSetId)
        .Include(x => x.BootVersion)
        .Include(x => x.FirmwareVersion)
        .Include(x => x.MeasurementEngineVersion)
        .Include(x => x.IGSName)
        .Include(x => x.EquipmentName)
        .Include(x => x.InstrumentId)
        .Include(x => x.SerialNumber)
        .Include(x => x.CreatorSoftwareName)
        .Include(x => x.CreatorSoftwareVersion)
        .Include(x => x.BadCodeFrequencies)
        .Include(x => x.PhaseShiftCorrectionKind)
        .Compile();
    }

    /// <summary>
    /// Initializes a new writable instance of type <see cref="GNSSInstrumentInfo" />.
    /// </summary>
    public GNSSInstrumentInfo()
    {
    }
    /// <summary>
    /// Copy constructor. Initializes a new writable instance of type <see cref="GNSSInstrumentInfo" />.
    /// </summary>
    public GNSSInstrumentInfo(GNSSInstrumentInfo other)
    {
      CloneFrom(other);
    }
    #endregion
    #region public properties
    /// <summary>
    /// Gets or sets the date and time when the instrument information was create on the instrument.
    /// Remark: we only support UTC at the moment.
    /// </summary>
    public DateTime Created
    {
      get => created;
      set
      {
        ThrowIfReadOnly();
        created = value;
      }
    }

    /// <summary>
    /// Gets or sets identifier defining the text encoding. For a list of possible character set ids,
    /// see please: https://www.iana.org/assignments/character-sets/character-sets.xhtml
    /// </summary>
    public int CharacterSetId 
    {
      get => characterSetId;
      set
      {
        ThrowIfReadOnly();
        characterSetId = value;
      }
    }

    /// <summary>
    /// Gets or sets boot version information. May be null.
    /// </summary>
    public VersionInfo BootVersion
    {
      get => bootVersion;
      set
      {
        ThrowIfReadOnly();
        bootVersion = value;
      }
    }

    /// <summary>
    /// Gets or sets firmware version information. May be null.
    /// </summary>
    public VersionInfo FirmwareVersion 
    {
      get => firmwareVersion;
      set
      {
        ThrowIfReadOnly();
        firmwareVersion = value;
      }
    }

    /// <summary>
    /// Gets or sets measurement engine version information. May be null.
    /// </summary>
    public VersionInfo MeasurementEngineVersion 
    {
      get => measurementEngineVersion;
      set
      {
        ThrowIfReadOnly();
        measurementEngineVersion = value;
      }
    }

    /// <summary>
    /// Gets or sets the IGS name the IGS station name, a connected instrument is claiming. 
    /// </summary>
    public string IGSName
    {
      get => iGSName;
      set
      {
        ThrowIfReadOnly();
        iGSName = value;
      }
    }

    /// <summary>
    /// Gets or sets the name of the equipment.
    /// </summary>
    public string EquipmentName
    {
      get => equipmentName;
      set
      {
        ThrowIfReadOnly();
        equipmentName = value;
      }
    }

    /// <summary>
    /// Gets or sets the unique instrument identifier.
    /// </summary>
    public string InstrumentId
    {
      get => instrumentId;
      set
      {
        ThrowIfReadOnly();
        instrumentId = value;
      }
    }

    /// <summary>
    /// Gets or sets the serial number of the instrument.
    /// </summary>
    public string SerialNumber
    {
      get => serialNumber;
      set
      {
        ThrowIfReadOnly();
        serialNumber = value;
      }
    }

    /// <summary>
    /// Gets or sets the creator software name. May be null.
    /// </summary>
    public string CreatorSoftwareName 
    {
      get => creatorSoftwareName;
      set
      {
        ThrowIfReadOnly();
        creatorSoftwareName = value;
      }
    }

    /// <summary>
    /// Gets or sets the creator software version. May be null.
    /// </summary>
    public VersionInfo CreatorSoftwareVersion 
    {
      get => creatorSoftwareVersion;
      set
      {
        ThrowIfReadOnly();
        creatorSoftwareVersion = value;
      }
    }

    /// <summary>
    /// Gets or sets the bad code frequencies which shall be excluded from processing.
    /// </summary>
    public FrequencyBand BadCodeFrequencies 
    {
      get => badCodeFrequencies;
      set
      {
        ThrowIfReadOnly();
        badCodeFrequencies = value;
      }
    }

    /// <summary>
    /// Gets or sets the phase shift correction kind.
    /// </summary>
    public PhaseShiftCorrectionKind PhaseShiftCorrectionKind 
    {
      get => phaseShiftCorrectionKind;
      set
      {
        ThrowIfReadOnly();
        phaseShiftCorrectionKind = value;
      }
    }

    /// <summary>
    /// Gets or sets the GLONASS Code Phase Bias correction for individual signals.
    /// </summary>
    public Dictionary<Signal, double> GlonassCodePhaseBiasCorrections
    {
      get => glonassCodePhaseBiasCorrections;
      set
      {
        ThrowIfReadOnly();
        glonassCodePhaseBiasCorrections = value;
      }
    }
#endregion

#region public methods
    /// <summary>
    /// Tests equality of this instance with another instance of this type.
    /// </summary>
    public bool Equals(GNSSInstrumentInfo other) {
      return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
    }
    /// <summary>
    /// Test for equality with a certain object.
    /// </summary>
    public override bool Equals(object obj) {
      return Equals(obj as GNSSInstrumentInfo);
    }

    /// <summary>
    /// Tests equality of this instance with another instance of this type.
    /// </summary>
    public bool Equals(IGNSSInstrumentInfo other) {
      return GNSSInstrumentInfoMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Computes the hash code.
    /// </summary>
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Makes this instance immutable (i.e. read-only) and returns it.
    /// </summary>
    public GNSSInstrumentInfo AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes this instance an immutable constant and returns it.
    /// </summary>
    public GNSSInstrumentInfo AsConstant() {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Returns a writable clone of this instance.
    /// </summary>
    public GNSSInstrumentInfo CreateWritableClone() {
      return new GNSSInstrumentInfo(this);
    }
#endregion
  }
}
