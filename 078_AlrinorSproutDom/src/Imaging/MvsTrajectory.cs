#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

using NLog;

#endregion --- Using Directives ---

namespace Alrinor.Sprout.Dom.Imaging
{
[MetadataType(typeof(MvsTrajectoryMetadata))]
[Serializable]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public class MvsTrajectory : Groupable, IMvsTrajectory, IEquatable<MvsTrajectory> {
    #region --- PROPERTIES ---

    #region BuildAndCompile

    static MvsTrajectory()
    {
      {
        var builder =
          new EqualsBuilder<MvsTrajectory>();
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_Name", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_Description", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, DateTime>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_StartDateTime", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, DateTime>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_EndDateTime", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_PlatformName", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_PlatformSerialNumber", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, VersionInfo>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_PlatformFirmwareVersion", new Type[]{})), item));
        }
        EqualsBuilder = builder.Compile();
      }
      {
        var builder =
          new HashCodeBuilder<MvsTrajectory>();
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_Name", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_Description", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, DateTime>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_StartDateTime", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, DateTime>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_EndDateTime", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_PlatformName", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, string>>(Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_PlatformSerialNumber", new Type[]{})), item));
        }
        {
          var item = Expression.Parameter(typeof(MvsTrajectory), "item");
          builder = builder.Include(Expression.Lambda<Func<MvsTrajectory, VersionInfo>>(
          Expression.Property(item, typeof(MvsTrajectory).GetMethod("get_PlatformFirmwareVersion", new Type[]{})),
          item
        ));
        }
        HashCodeBuilder = builder.Compile();
      }
    }

      #endregion

    #region Name

    /// <summary>
    ///   Gets or sets the value of the Name property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.String"/> value.
    /// </value>
    public string Name {
      get {
        return this.name;
      }
      set {
        ThrowIfReadOnly();
        this.name = value; 
      }
    }

    #endregion

    #region Description

    /// <summary>
    ///   Gets or sets the value of the Description property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.String"/> value.
    /// </value>
    public string Description {
      get {
        return this.description;
      }
      set {
        ThrowIfReadOnly();
        this.description = value; 
      }
    }

    #endregion

    #region StartDateTime

    /// <summary>
    ///   Gets or sets the value of the StartDateTime property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.DateTime"/> value.
    /// </value>
    public DateTime StartDateTime {
      get {
        return this.startDateTime;
      }
      set {
        ThrowIfReadOnly();
        this.startDateTime = value; 
      }
    }

    #endregion

    #region EndDateTime

    /// <summary>
    ///   Gets or sets the value of the EndDateTime property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.DateTime"/> value.
    /// </value>
    public DateTime EndDateTime {
      get {
        return this.endDateTime;
      }
      set {
        ThrowIfReadOnly();
        this.endDateTime = value; 
      }
    }

    #endregion

    #region Images

    /// <summary>
    ///   Gets the value of the Images property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.Collections.Generic.List{IImage}"/> value.
    /// </value>
    public List<IImage> Images {
      get {
        return this.images;
      }
      private set {
        ThrowIfReadOnly();
        this.images = value; 
      }
    }

    #endregion

    #region PlatformName

    /// <summary>
    ///   Gets or sets the value of the PlatformName property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.String"/> value.
    /// </value>
    public string PlatformName {
      get {
        return this.platformName;
      }
      set {
        ThrowIfReadOnly();
        this.platformName = value; 
      }
    }

    #endregion

    #region PlatformSerialNumber

    /// <summary>
    ///   Gets or sets the value of the PlatformSerialNumber property.
    /// </summary>
    /// <value>
    ///   A <see cref="System.String"/> value.
    /// </value>
    public string PlatformSerialNumber {
      get {
        return this.platformSerialNumber;
      }
      set {
        ThrowIfReadOnly();
        this.platformSerialNumber = value; 
      }
    }

    #endregion

    #region PlatformFirmwareVersion

    /// <summary>
    ///   Gets or sets the value of the PlatformFirmwareVersion property.
    /// </summary>
    /// <value>
    ///   A <see cref="VersionInfo"/> value.
    /// </value>
    public VersionInfo PlatformFirmwareVersion {
      get {
        return this.platformFirmwareVersion;
      }
      set {
        ThrowIfReadOnly();
        this.platformFirmwareVersion = value; 
      }
    }

    #endregion

    #endregion --- PROPERTIES ---

    #region --- DataMembers ---

    [DataMember(Name="n")]
    private string name;
    [DataMember(Name="d")]
    private string description;
    [DataMember(Name="sdt")]
    private DateTime startDateTime;
    [DataMember(Name="edt")]
    private DateTime endDateTime;
    [DataMember(Name="I")]
    private List<IImage> images;
    [DataMember(Name="pn")]
    private string platformName;
    [DataMember(Name="psn")]
    private string platformSerialNumber;
    [DataMember(Name="pfv")]
    private VersionInfo platformFirmwareVersion;

    #endregion --- DataMembers ---

    #region --- CONSTRUCTORS ---

    /// <summary>
    ///   Initializes a new instance of the <see cref="MvsTrajectory"/> class.
    /// </summary>
    public MvsTrajectory() {
      this.images = new List<IImage>();
    }

    /// <summary>
    ///  Initializes a new instance of the <see cref="MvsTrajectory"/> class.
    /// </summary>
    /// <param name="other">
    ///  The other instance.
    /// </param>
    public MvsTrajectory(MvsTrajectory other) {
      this.images = new List<IImage>();
      CloneFrom(other);
    }

    #endregion --- CONSTRUCTORS ---

    #region --- METHODS ---



    #region Equals

    public bool Equals(MvsTrajectory other) {
      if (!base.Equals(other)) { return false; }
      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(Object obj) {
      return Equals(obj as MvsTrajectory);
    }

    public bool Equals(IMvsTrajectory other) {
        return MvsTrajectoryMetadata.AreEqual(this, other);
    }

    private static EqualsBuilder<MvsTrajectory> EqualsBuilder;

    #endregion

    #region GetHashCode

    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    private static HashCodeBuilder<MvsTrajectory> HashCodeBuilder;

    #endregion

    /// <summary>
    ///   Makes this instance read-only.
    /// </summary>
    /// <returns>
    ///   The this instance.
    /// </returns>
    public MvsTrajectory AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    ///   Makes this instance constant.
    /// </summary>
    /// <returns>
    ///   The this instance.
    /// </returns>
    public MvsTrajectory AsConstant() {
      MakeConstant();
      return this;
    }

    #endregion --- METHODS ---
  }
}
