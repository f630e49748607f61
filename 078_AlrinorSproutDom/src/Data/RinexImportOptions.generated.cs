using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Geo = Alrinor.Sprout.Geometry;
using Mod = Alrinor.Sprout.Math;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Data
{
  /// <summary>
  /// Data container for <see cref="IRinexImportOptions"/>.
  /// </summary>
  [Serializable]
  [MetadataType(typeof(RinexImportOptionsMetadata))]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class RinexImportOptions : DomainObject, IRinexImportOptions, IDataOptions, IMetadataProvider, IEquatable<IRinexImportOptions>, IEquatable<RinexImportOptions>
  {
    #region fields
    [DataMember(Name = "mi")]
    private bool mergeIntervals;
    [DataMember(Name = "citmt")]
    private bool connectIntervalsToMixedTracks;

    private static EqualsBuilder<RinexImportOptions> EqualsBuilder;
    private static HashCodeBuilder<RinexImportOptions> HashCodeBuilder;
    #endregion

    #region properties
    public bool MergeIntervals
    {
      get
      {
        return mergeIntervals;
      }
      set
      {
        {
          ThrowIfReadOnly();

          mergeIntervals = value;
        }
      }
    }

    public bool ConnectIntervalsToMixedTracks
    {
      get
      {
        return connectIntervalsToMixedTracks;
      }
      set
      {
        {
          ThrowIfReadOnly();

          connectIntervalsToMixedTracks = value;
        }
      }
    }
    #endregion

    #region constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="RinexImportOptions" /> class.
    /// </summary>
    public RinexImportOptions()
    {
      connectIntervalsToMixedTracks = true;

    }
    #endregion

    #region methods
    public bool Equals(RinexImportOptions other)
    {
      if(other != null && other.GetType() == this.GetType())
      {
        return EqualsBuilder.AreEqual(this, other);
      }
      return false;
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as RinexImportOptions);
    }

    public bool Equals(IRinexImportOptions other)
    {
      return RinexImportOptionsMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
    }

    /// <summary>
    /// Makes the object read-only and returns it
    /// </summary>
    public RinexImportOptions AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes the object constant and returns it
    /// </summary>
    public RinexImportOptions AsConstant()
    {
      this.MakeConstant();
      return this;
    }

    public RinexImportOptions(RinexImportOptions other)
        : this()
    {
        this.CloneFrom(other);
    }

    public RinexImportOptions CreateWritableClone()
    {
      // create a writable copy
      return new RinexImportOptions(this);
    }
    #endregion
  }
}
