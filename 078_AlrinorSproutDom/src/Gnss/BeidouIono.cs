namespace Alrinor.Sprout.Dom.Gnss
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;

  using System;
  using System.CodeDom.Compiler;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;

  /// <summary>
  /// Represents a structure holding the broadcasted ionospheric delay correction parameters of Beidou.
  /// </summary>
	[MetadataType(typeof(BeidouIonoMetadata))]
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class BeidouIono : DomainObject, IBeidouIono, IMetadataProvider, IEquatable<IBeidouIono>, IEquatable<BeidouIono>
  {
    #region Builders

    /// <summary>
    /// Compares instances of <see cref="BeidouIono"/> by value.
    /// </summary>
    private static EqualsBuilder<BeidouIono> EqualsBuilder;

    /// <summary>
    /// Computes hash codes of instances of <see cref="BeidouIono"/>.
    /// </summary>
    private static HashCodeBuilder<BeidouIono> HashCodeBuilder;

    #endregion


    #region Mutable Properties

      /// <summary>
      /// This is the 10-bit BDS GNSS week number for the reference time.
      /// </summary>
      [DataMember(Name = "wn")]
      private UInt16 wN;

      /// <summary>
      /// The Time of the week (seconds).
      /// </summary>
      [DataMember(Name = "tow")]
      private UInt32 tow;

      /// <summary>
      /// This is the coefficient a0 in seconds.
      /// </summary>
      [DataMember(Name = "a0")]
      private Double a0;

      /// <summary>
      /// This is the coefficient a1.
      /// </summary>
      [DataMember(Name = "a1")]
      private Double a1;

      /// <summary>
      /// This is the coefficient a2.
      /// </summary>
      [DataMember(Name = "a2")]
      private Double a2;

      /// <summary>
      /// This is the coefficient a3.
      /// </summary>
      [DataMember(Name = "a3")]
      private Double a3;

      /// <summary>
      /// This is the coefficient b0 in seconds.
      /// </summary>
      [DataMember(Name = "b0")]
      private Double b0;

      /// <summary>
      /// This is the coefficient b1.
      /// </summary>
      [DataMember(Name = "b1")]
      private Double b1;

      /// <summary>
      /// This is the coefficient b2.
      /// </summary>
      [DataMember(Name = "b2")]
      private Double b2;

      /// <summary>
      /// This is the coefficient b3.
      /// </summary>
      [DataMember(Name = "b3")]
      private Double b3;
    #endregion


    #region Constructors

    static BeidouIono()
    {
      EqualsBuilder = new EqualsBuilder<BeidouIono>()
        .Include(p => p.WN)
        .Include(p => p.Tow)
        .Include(p => p.A0)
        .Include(p => p.A1)
        .Include(p => p.A2)
        .Include(p => p.A3)
        .Include(p => p.B0)
        .Include(p => p.B1)
        .Include(p => p.B2)
        .Include(p => p.B3)
        .Compile();
      HashCodeBuilder = new HashCodeBuilder<BeidouIono>()
        .Include(p => p.WN)
        .Include(p => p.Tow)
        .Include(p => p.A0)
        .Include(p => p.A1)
        .Include(p => p.A2)
        .Include(p => p.A3)
        .Include(p => p.B0)
        .Include(p => p.B1)
        .Include(p => p.B2)
        .Include(p => p.B3)
        .Compile();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BeidouIono"/> class.
    /// </summary>
    public BeidouIono()
    {
      a0 = Double.NaN;
      a1 = Double.NaN;
      a2 = Double.NaN;
      a3 = Double.NaN;
      b0 = Double.NaN;
      b1 = Double.NaN;
      b2 = Double.NaN;
      b3 = Double.NaN;

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BeidouIono"/> class by copying all
    /// of the property values of another <see cref="BeidouIono"/> instance.
    /// </summary>
    /// <remarks>
    /// For reference properties, the references (not the referenced objects)
    /// are copied. This constructor is intended to be used by the
    /// <see cref="CreateWritableClone"/> and <see cref="CloneFrom"/> methods.
    /// </remarks>
    public BeidouIono(BeidouIono other)
    {
      a0 = Double.NaN;
      a1 = Double.NaN;
      a2 = Double.NaN;
      a3 = Double.NaN;
      b0 = Double.NaN;
      b1 = Double.NaN;
      b2 = Double.NaN;
      b3 = Double.NaN;
      CloneFrom(other);
    }

    #endregion


    #region Properties

    /// <summary>
    /// This is the 10-bit BDS GNSS week number for the reference time.
    /// </summary>
    public UInt16 WN
    {
      get { return wN; }
      set
      {
        ThrowIfReadOnly();
        wN = value;
      }
    }

    /// <summary>
    /// The Time of the week (seconds).
    /// </summary>
    public UInt32 Tow
    {
      get { return tow; }
      set
      {
        ThrowIfReadOnly();
        tow = value;
      }
    }

    /// <summary>
    /// This is the coefficient a0 in seconds.
    /// </summary>
    public Double A0
    {
      get { return a0; }
      set
      {
        ThrowIfReadOnly();
        a0 = value;
      }
    }

    /// <summary>
    /// This is the coefficient a1.
    /// </summary>
    public Double A1
    {
      get { return a1; }
      set
      {
        ThrowIfReadOnly();
        a1 = value;
      }
    }

    /// <summary>
    /// This is the coefficient a2.
    /// </summary>
    public Double A2
    {
      get { return a2; }
      set
      {
        ThrowIfReadOnly();
        a2 = value;
      }
    }

    /// <summary>
    /// This is the coefficient a3.
    /// </summary>
    public Double A3
    {
      get { return a3; }
      set
      {
        ThrowIfReadOnly();
        a3 = value;
      }
    }

    /// <summary>
    /// This is the coefficient b0 in seconds.
    /// </summary>
    public Double B0
    {
      get { return b0; }
      set
      {
        ThrowIfReadOnly();
        b0 = value;
      }
    }

    /// <summary>
    /// This is the coefficient b1.
    /// </summary>
    public Double B1
    {
      get { return b1; }
      set
      {
        ThrowIfReadOnly();
        b1 = value;
      }
    }

    /// <summary>
    /// This is the coefficient b2.
    /// </summary>
    public Double B2
    {
      get { return b2; }
      set
      {
        ThrowIfReadOnly();
        b2 = value;
      }
    }

    /// <summary>
    /// This is the coefficient b3.
    /// </summary>
    public Double B3
    {
      get { return b3; }
      set
      {
        ThrowIfReadOnly();
        b3 = value;
      }
    }

    #endregion


    #region Equality

    /// <summary>
    /// Determines whether the specified <see cref="BeidouIono"/> instance is
    /// equal to the current instance.
    /// </summary>
    /// <param name="other">
    /// The <see cref="BeidouIono"/> to compare against the current instance.
    /// </param>
    /// <returns>
    /// True if the specified <see cref="BeidouIono"/> is equal to
    /// the current instance; otherwise, false.
    /// </returns>
    public bool Equals(BeidouIono other)
    {
      if (other == null)
      {
        return false;
      }
      if (other.GetType() != GetType())
      {
        return false;
      }
      return EqualsBuilder.AreEqual(this, other);
    }


    /// <summary>
    /// Determines whether the specified <see cref="Object"/> instance is
    /// equal to the current instance.
    /// </summary>
    /// <param name="obj">
    /// The <see cref="Object"/> to compare against the current instance.
    /// </param>
    /// <returns>
    /// True if the specified <see cref="Object"/> is equal to
    /// the current instance; otherwise, false.
    /// </returns>
    public override bool Equals(Object obj)
    {
      return Equals(obj as BeidouIono);
    }

    /// <summary>
    /// Determines whether the specified <see cref="IBeidouIono"/> instance is
    /// equal to the current instance.
    /// </summary>
    /// <param name="other">
    /// The <see cref="IBeidouIono"/> to compare against the current instance.
    /// </param>
    /// <returns>
    /// True if the specified <see cref="IBeidouIono"/> is equal to
    /// the current instance; otherwise, false.
    /// </returns>
    public bool Equals(IBeidouIono other)
    {
      return BeidouIonoMetadata.AreEqual(this, other);
    }

    #endregion


    #region Hash Code

    /// <summary>
    /// Gets the hash code for the current <see cref="BeidouIono"/>
    /// instance.
    /// </summary>
    /// <returns>
    /// The hash code for the current <see cref="BeidouIono"/>
    /// instance.
    /// </returns>
    public override int GetHashCode()
    {
      Type type = GetType();
      int hash = type.GetHashCode();
      return HashCodeBuilder.ComputeHashCode(this, hash);
    }

    #endregion


    #region Freezable Members

    /// <summary>
    /// Returns a read-only version of the <see cref="BeidouIono"/>.
    /// </summary>
    /// <returns>
    /// The current instance, made read-only.
    /// </returns>
    public BeidouIono AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Returns a constant version of the <see cref="BeidouIono"/>.
    /// </summary>
    /// <returns>
    /// The current instance, made constant.
    /// </returns>
    public BeidouIono AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Creates a writable version of the <see cref="BeidouIono"/>.
    /// </summary>
    /// <returns>
    /// A writable version of the current instance.
    /// </returns>
    public BeidouIono CreateWritableClone()
    {
      return new BeidouIono(this);
    }
    #endregion


    #region Misc

    /// <summary>
    /// Holds a shared instance of itself.
    /// </summary>
    [Serializable]
    private sealed class InstanceHolder
  	{
    	/// <summary>
    	/// The shared instance.
    	/// </summary>
    	public static readonly InstanceHolder Instance;

    	/// <summary>
    	/// Initializes the <see cref="InstanceHolder"/> class.
    	/// </summary>
    	static InstanceHolder()
    	{
        Instance =
          new InstanceHolder();
    	}

    	/// <summary>
    	/// Initializes a new instance of the <see cref="InstanceHolder"/> class.
    	/// </summary>
    	public InstanceHolder()
    	{
    	}
  	}
    #endregion
  }
}
