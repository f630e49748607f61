namespace Alrinor.Sprout.Dom.Tps.Applications
{
  using System;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using EG = Alrinor.Sprout.Utility.EqualsBuilder<TPSMeasureForesightParameter>;
  using HG = Alrinor.Sprout.Utility.HashCodeBuilder<TPSMeasureForesightParameter>;

  [Serializable]
  [MetadataTypeAttribute(typeof(TPSMeasureForesightParameterMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class TPSMeasureForesightParameter : DomainObject, ITPSMeasureForesightParameter, IMetadataProvider, IEquatable<ITPSMeasureForesightParameter>, IEquatable<TPSMeasureForesightParameter>
  {
    private static EG EqualsBuilder;
    private static HG HashCodeBuilder;
    [DataMember(Name = "k")]
    private FaceKind faceKind;
    [DataMember(Name = "uhar")]
    private bool useHorizontalAngleResidual;
    [DataMember(Name = "har")]
    private double horizontalAngleResidual;
    [DataMember(Name = "uvar")]
    private bool useVerticalAngleResidual;
    [DataMember(Name = "var")]
    private double verticalAngleResidual;
    [DataMember(Name = "usdr")]
    private bool useSlopeDistanceResidual;
    [DataMember(Name = "sdr")]
    private double slopeDistanceResidual;
    [DataMember(Name = "uhafd")]
    private bool useHorizontalAngleFaceDifference;
    [DataMember(Name = "hafd")]
    private double horizontalAngleFaceDifference;
    [DataMember(Name = "uvafd")]
    private bool useVerticalAngleFaceDifference;
    [DataMember(Name = "vafd")]
    private double verticalAngleFaceDifference;
    [DataMember(Name = "usdfd")]
    private bool useSlopeDistanceFaceDifference;
    [DataMember(Name = "sdfd")]
    private double slopeDistanceFaceDifference;

    public TPSMeasureForesightParameter()
    {
      this.horizontalAngleResidual = double.NaN;
      this.verticalAngleResidual = double.NaN;
      this.slopeDistanceResidual = double.NaN;
      this.horizontalAngleFaceDifference = double.NaN;
      this.verticalAngleFaceDifference = double.NaN;
      this.slopeDistanceFaceDifference = double.NaN;
    }

    public FaceKind FaceKind
    {
      get
      {
        return this.faceKind;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.faceKind = value;
      }
    }

    public bool UseHorizontalAngleResidual
    {
      get
      {
        return this.useHorizontalAngleResidual;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.useHorizontalAngleResidual = value;
      }
    }

    public double HorizontalAngleResidual
    {
      get
      {
        return this.horizontalAngleResidual;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.horizontalAngleResidual = value;
      }
    }

    public bool UseVerticalAngleResidual
    {
      get
      {
        return this.useVerticalAngleResidual;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.useVerticalAngleResidual = value;
      }
    }

    public double VerticalAngleResidual
    {
      get
      {
        return this.verticalAngleResidual;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.verticalAngleResidual = value;
      }
    }

    public bool UseSlopeDistanceResidual
    {
      get
      {
        return this.useSlopeDistanceResidual;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.useSlopeDistanceResidual = value;
      }
    }

    public double SlopeDistanceResidual
    {
      get
      {
        return this.slopeDistanceResidual;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.slopeDistanceResidual = value;
      }
    }

    public bool UseHorizontalAngleFaceDifference
    {
      get
      {
        return this.useHorizontalAngleFaceDifference;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.useHorizontalAngleFaceDifference = value;
      }
    }

    public double HorizontalAngleFaceDifference
    {
      get
      {
        return this.horizontalAngleFaceDifference;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.horizontalAngleFaceDifference = value;
      }
    }

    public bool UseVerticalAngleFaceDifference
    {
      get
      {
        return this.useVerticalAngleFaceDifference;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.useVerticalAngleFaceDifference = value;
      }
    }

    public double VerticalAngleFaceDifference
    {
      get
      {
        return this.verticalAngleFaceDifference;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.verticalAngleFaceDifference = value;
      }
    }

    public bool UseSlopeDistanceFaceDifference
    {
      get
      {
        return this.useSlopeDistanceFaceDifference;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.useSlopeDistanceFaceDifference = value;
      }
    }

    public double SlopeDistanceFaceDifference
    {
      get
      {
        return this.slopeDistanceFaceDifference;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.slopeDistanceFaceDifference = value;
      }
    }

    public bool Equals(TPSMeasureForesightParameter other)
    {
      return !(other is null) && other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return this.Equals(obj as TPSMeasureForesightParameter);
    }

    public bool Equals(ITPSMeasureForesightParameter other)
    {
      return TPSMeasureForesightParameterMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
    }

    /// <summary>
    /// Converts this instance to a read-only instance.
    /// </summary>
    /// <returns>
    /// This instance itself.
    /// </returns>
    public TPSMeasureForesightParameter AsReadOnly()
    {
      this.MakeReadOnly();

      return this;
    }

    /// <summary>
    /// Converts this instance to a constant instance.
    /// </summary>
    /// <returns>
    /// This instance itself.
    /// </returns>
    public TPSMeasureForesightParameter AsConstant()
    {
      this.MakeConstant();

      return this;
    }

    public TPSMeasureForesightParameter(TPSMeasureForesightParameter other)
        : this()
    {
        this.CloneFrom(other);
    }

    /// <summary>
    /// Creates a new instance that is the clone of this instance and is writable.
    /// </summary>
    /// <returns>
    /// The clone of this instance that is writable.
    /// </returns>
    public TPSMeasureForesightParameter CreateWritableClone()
    {
      return new TPSMeasureForesightParameter(this);
    }

    static TPSMeasureForesightParameter()
    {
      var equalsBuilder = new EG();
      var @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var equalsBuilder1 = equalsBuilder.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, FaceKind>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_FaceKind")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var equalsBuilder2 = equalsBuilder1.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseHorizontalAngleResidual")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var equalsBuilder3 = equalsBuilder2.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_HorizontalAngleResidual")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var equalsBuilder4 = equalsBuilder3.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseVerticalAngleResidual")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var equalsBuilder5 = equalsBuilder4.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_VerticalAngleResidual")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var equalsBuilder6 = equalsBuilder5.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseSlopeDistanceResidual")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var equalsBuilder7 = equalsBuilder6.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_SlopeDistanceResidual")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var equalsBuilder8 = equalsBuilder7.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseHorizontalAngleFaceDifference")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var equalsBuilder9 = equalsBuilder8.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_HorizontalAngleFaceDifference")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var equalsBuilder10 = equalsBuilder9.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseVerticalAngleFaceDifference")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var equalsBuilder11 = equalsBuilder10.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_VerticalAngleFaceDifference")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var equalsBuilder12 = equalsBuilder11.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseSlopeDistanceFaceDifference")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      EqualsBuilder = equalsBuilder12.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_SlopeDistanceFaceDifference")), @p)).Compile();
      #pragma warning restore S2234
      var hashCodeBuilder = new HG();
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var hashCodeBuilder1 = hashCodeBuilder.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, FaceKind>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_FaceKind")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var hashCodeBuilder2 = hashCodeBuilder1.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseHorizontalAngleResidual")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var hashCodeBuilder3 = hashCodeBuilder2.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_HorizontalAngleResidual")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var hashCodeBuilder4 = hashCodeBuilder3.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseVerticalAngleResidual")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var hashCodeBuilder5 = hashCodeBuilder4.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_VerticalAngleResidual")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var hashCodeBuilder6 = hashCodeBuilder5.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseSlopeDistanceResidual")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var hashCodeBuilder7 = hashCodeBuilder6.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_SlopeDistanceResidual")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var hashCodeBuilder8 = hashCodeBuilder7.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseHorizontalAngleFaceDifference")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var hashCodeBuilder9 = hashCodeBuilder8.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_HorizontalAngleFaceDifference")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var hashCodeBuilder10 = hashCodeBuilder9.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseVerticalAngleFaceDifference")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      var hashCodeBuilder11 = hashCodeBuilder10.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_VerticalAngleFaceDifference")), @p));
      #pragma warning restore S2234
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      var hashCodeBuilder12 = hashCodeBuilder11.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, bool>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_UseSlopeDistanceFaceDifference")), @p));
      @p = System.Linq.Expressions.Expression.Parameter(typeof(TPSMeasureForesightParameter));
      #pragma warning disable S2234
      HashCodeBuilder = hashCodeBuilder12.Include(System.Linq.Expressions.Expression.Lambda<Func<TPSMeasureForesightParameter, double>>(System.Linq.Expressions.Expression.Property(@p, typeof(TPSMeasureForesightParameter).GetMethod("get_SlopeDistanceFaceDifference")), @p)).Compile();
      #pragma warning restore S2234
    }
  }
}
