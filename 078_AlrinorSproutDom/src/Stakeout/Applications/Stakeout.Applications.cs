namespace Alrinor.Sprout.Dom.Stakeout.Applications {
  using System;
  using System.CodeDom.Compiler;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  #if !SILVERLIGHT
  using System.Xml.Schema;
  using System.Xml.Serialization;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Media;
  using NLog;
  #else
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Media;
  using NLog;
  #endif

  /// <summary>
  /// Generated from ValueObject Stakeout.Applications.StakeoutPointParameter.
  /// </summary>
  [Serializable]
  [MetadataType(typeof(StakeoutPointParameterMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class StakeoutPointParameter : StakeoutParameter, IStakeoutPointParameter, IEquatable<StakeoutPointParameter> {
    private static readonly EqualsBuilder<StakeoutPointParameter> EqualsBuilder = new EqualsBuilder<StakeoutPointParameter>()
                                                  .Include(v => v.Offset)
                                                  .Include(v => v.HeightOffset)
                                                  .Include(v => v.Chainage)
                                                  .Include(v => v.DTMJobName)
                                                  .Include(v => v.DTMLayerName)
                                                  .Compile();

    private static readonly HashCodeBuilder<StakeoutPointParameter> HashCodeBuilder = new HashCodeBuilder<StakeoutPointParameter>()
                                                      .Include(v => v.Offset)
                                                      .Include(v => v.HeightOffset)
                                                      .Include(v => v.Chainage)
                                                      .Include(v => v.DTMJobName)
                                                      .Include(v => v.DTMLayerName)
                                                      .Compile();

    [DataMember(Name = "off")]
    private double offset;

    [DataMember(Name = "hoff")]
    private double heightOffset;

    [DataMember(Name = "cha")]
    private double chainage;

    [DataMember(Name = "dtmn")]
    private string dTMJobName;

    [DataMember(Name = "dtml")]
    private string dTMLayerName;

    /// <summary>
    /// Generated constructor.
    /// </summary>
    public StakeoutPointParameter() {
      this.offset = double.NaN;
      this.heightOffset = double.NaN;
      this.chainage = double.NaN;
    }

    /// <summary>
    /// Gets or sets Offset.
    /// </summary>
    public double Offset {
      get {
        return this.offset;
      }
      set {
        this.ThrowIfReadOnly();
        this.offset = value;
      }
    }

    /// <summary>
    /// Gets or sets HeightOffset.
    /// </summary>
    public double HeightOffset {
      get {
        return this.heightOffset;
      }
      set {
        this.ThrowIfReadOnly();
        this.heightOffset = value;
      }
    }

    /// <summary>
    /// Gets or sets Chainage.
    /// </summary>
    public double Chainage {
      get {
        return this.chainage;
      }
      set {
        this.ThrowIfReadOnly();
        this.chainage = value;
      }
    }

    /// <summary>
    /// Gets or sets DTMJobName.
    /// </summary>
    public string DTMJobName {
      get {
        return this.dTMJobName;
      }
      set {
        this.ThrowIfReadOnly();
        this.dTMJobName = value;
      }
    }

    /// <summary>
    /// Gets or sets DTMLayerName.
    /// </summary>
    public string DTMLayerName {
      get {
        return this.dTMLayerName;
      }
      set {
        this.ThrowIfReadOnly();
        this.dTMLayerName = value;
      }
    }

    #region equality members

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>
    /// True if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
    /// </returns>
    /// <param name="other">An object to compare with this object.</param>
    public bool Equals(StakeoutPointParameter other) {
      return base.Equals((StakeoutParameter)other) && EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// See <see cref="Object.Equals(object)"/>.
    /// </summary>
    public override bool Equals(object obj) {
      return this.Equals(obj as StakeoutPointParameter);
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>
    /// True if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
    /// </returns>
    /// <param name="other">An object to compare with this object.</param>
    public bool Equals(IStakeoutPointParameter other) {
      return StakeoutPointParameterMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// See <see cref="Object.GetHashCode"/>.
    /// </summary>
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    #endregion

    #region change tracking

    /// <summary>
    /// Makes this object readonly. Items of readonly objects may be altered using internal methods.
    /// </summary>
    public StakeoutPointParameter AsReadOnly() {
      base.MakeReadOnly();

      return this;
    }

    /// <summary>
    /// Makes this object constant. Unlike readonly objects, constant objects may not be modified at all.
    /// This method is intended to be used for application-internal constants which are only to be read
    /// out by clients.
    /// </summary>
    public StakeoutPointParameter AsConstant() {
      base.MakeConstant();

      return this;
    }
    #endregion
  }
}
