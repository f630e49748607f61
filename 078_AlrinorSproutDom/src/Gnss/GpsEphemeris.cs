#region Usings

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;
#region GeneratedCodeUsings

using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
#endregion GeneratedCodeUsings
#endregion Usings

#region Namespaces

namespace Alrinor.Sprout.Dom.Gnss
{
  #region GeneratedCode
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GpsEphemerisMetadata))]
  public sealed class GpsEphemeris : GNSSEphemeris, IGpsEphemeris, IEquatable<IGpsEphemeris>, IEquatable<GpsEphemeris>
  {
    #region DataMembers
    [DataMember(Name = "hlth")]
    private ushort health;
    [DataMember(Name = "iodc")]
    private ushort iODC;
    [DataMember(Name = "as")]
    private ushort asFlag;
    [DataMember(Name = "af")]
    private ushort alertFlag;
    [DataMember(Name = "sc")]
    private ushort svConfig;
    [DataMember(Name = "l2c")]
    private ushort l2Code;
    [DataMember(Name = "l2pc")]
    private ushort l2PCode;
    [DataMember(Name = "urai")]
    private ushort urai;
    [DataMember(Name = "tgd")]
    private double tgd;
    [DataMember(Name = "toc")]
    private uint toc;
    #endregion DataMembers
    public GpsEphemeris()
    {
      this.tgd = double.NaN;
    }

    public GpsEphemeris(GpsEphemeris other)
    {
      this.tgd = double.NaN;
      base.CloneFrom(other);
    }
    public ushort Health { get { return this.health; } set { base.ThrowIfReadOnly(); this.health = value; } }
    public ushort IODC { get { return this.iODC; } set { base.ThrowIfReadOnly(); this.iODC = value; } }
    public ushort AsFlag { get { return this.asFlag; } set { base.ThrowIfReadOnly(); this.asFlag = value; } }
    public ushort AlertFlag { get { return this.alertFlag; } set { base.ThrowIfReadOnly(); this.alertFlag = value; } }
    public ushort SvConfig { get { return this.svConfig; } set { base.ThrowIfReadOnly(); this.svConfig = value; } }
    public ushort L2Code { get { return this.l2Code; } set { base.ThrowIfReadOnly(); this.l2Code = value; } }
    public ushort L2PCode { get { return this.l2PCode; } set { base.ThrowIfReadOnly(); this.l2PCode = value; } }
    public ushort Urai { get { return this.urai; } set { base.ThrowIfReadOnly(); this.urai = value; } }
    public double Tgd { get { return this.tgd; } set { base.ThrowIfReadOnly(); this.tgd = value; } }
    public uint Toc { get { return this.toc; } set { base.ThrowIfReadOnly(); this.toc = value; } }
    private static EqualsBuilder<GpsEphemeris> EqualsBuilder = new EqualsBuilder<GpsEphemeris>()
        .Include(p0 => p0.Health)
        .Include(p0 => p0.IODC)
        .Include(p0 => p0.AsFlag)
        .Include(p0 => p0.AlertFlag)
        .Include(p0 => p0.SvConfig)
        .Include(p0 => p0.L2Code)
        .Include(p0 => p0.L2PCode)
        .Include(p0 => p0.Urai)
        .Include(p0 => p0.Tgd)
        .Include(p0 => p0.Toc)
        .Compile();

    public bool Equals(GpsEphemeris other)
    {
      return base.Equals(other)?EqualsBuilder.AreEqual(this,other) : false;
    }

    public override bool Equals(object obj)
    {
      return this.Equals(obj as GpsEphemeris);
    }

    public bool Equals(IGpsEphemeris other)
    {
      return GpsEphemerisMetadata.AreEqual(this, other);
    }
    private static HashCodeBuilder<GpsEphemeris> HashCodeBuilder = new HashCodeBuilder<GpsEphemeris>()
        .Include(p0 => p0.Health)
        .Include(p0 => p0.IODC)
        .Include(p0 => p0.AsFlag)
        .Include(p0 => p0.AlertFlag)
        .Include(p0 => p0.SvConfig)
        .Include(p0 => p0.L2Code)
        .Include(p0 => p0.L2PCode)
        .Include(p0 => p0.Urai)
        .Include(p0 => p0.Tgd)
        .Include(p0 => p0.Toc)
        .Compile();

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public GpsEphemeris AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }

    public  GpsEphemeris AsConstant()
    {
      this.MakeConstant();
      return this;
    }

    public GpsEphemeris CreateWritableClone()
    {
      GpsEphemeris clone = new GpsEphemeris(this);
      return clone;
    }
  }
  #endregion GeneratedCode

}
#endregion Namespaces
