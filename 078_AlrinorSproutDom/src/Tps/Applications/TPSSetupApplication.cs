using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

using System.CodeDom.Compiler;


namespace Alrinor.Sprout.Dom.Tps.Applications {
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(TPSSetupApplicationMetadata))]
  public sealed partial class TPSSetupApplication : Application, ITPSSetupApplication {

    private static EqualsBuilder<TPSSetupApplication> EqualsBuilder;
    private static HashCodeBuilder<TPSSetupApplication> HashCodeBuilder;

    [DataMember(Name = "sm")]
    private TPSSetupMethod setupMethod;
    [DataMember(Name = "uea")]
    private double userEnteredAzimuth;
    [DataMember(Name = "sde")]
    private double sdEasting;
    [DataMember(Name = "sdn")]
    private double sdNorthing;
    [DataMember(Name = "sdh")]
    private double sdHeight;
    [DataMember(Name = "sdha")]
    private double sdHorizontalAngle;
    [DataMember(Name = "s")]
    private double scale;
    [DataMember(Name = "fssk")]
    private FreeStationSolutionKind freeStationSolutionKind;
    [DataMember(Name = "fshwk")]
    private FreeStationHeightWeightingKind freeStationHeightWeightingKind;
    [DataMember(Name = "sco")]
    private SetupCalculationOptions setupCalculationOptions;
    [DataMember(Name = "SO")]
    private System.Collections.Generic.List<ITPSSetupObservation> setupObservations;
    [DataMember(Name = "P")]
    private ITransformationParam transformationParam;

    public TPSSetupMethod SetupMethod {
      get { return setupMethod; }
      set {
        ThrowIfReadOnly();
        setupMethod = value;
      }
    }

    public double UserEnteredAzimuth {
      get { return userEnteredAzimuth; }
      set {
        ThrowIfReadOnly();
        DoubleWrapConstraint.Ensure(ref value, 0, System.Math.PI * 2);
        userEnteredAzimuth = value;
      }
    }

    public double SdEasting {
      get { return sdEasting; }
      set {
        ThrowIfReadOnly();
        sdEasting = value;
      }
    }

    public double SdNorthing {
      get { return sdNorthing; }
      set {
        ThrowIfReadOnly();
        sdNorthing = value;
      }
    }

    public double SdHeight {
      get { return sdHeight; }
      set {
        ThrowIfReadOnly();
        sdHeight = value;
      }
    }

    public double SdHorizontalAngle {
      get { return sdHorizontalAngle; }
      set {
        ThrowIfReadOnly();
        sdHorizontalAngle = value;
      }
    }

    public double Scale {
      get { return scale; }
      set {
        ThrowIfReadOnly();
        PositiveConstraint<double>.ThrowIfNotSatisfied(value);
        scale = value;
      }
    }

    public FreeStationSolutionKind FreeStationSolutionKind {
      get { return freeStationSolutionKind; }
      set {
        ThrowIfReadOnly();
        freeStationSolutionKind = value;
      }
    }

    public FreeStationHeightWeightingKind FreeStationHeightWeightingKind {
      get { return freeStationHeightWeightingKind; }
      set {
        ThrowIfReadOnly();
        freeStationHeightWeightingKind = value;
      }
    }

    public SetupCalculationOptions SetupCalculationOptions {
      get { return setupCalculationOptions; }
      set {
        ThrowIfReadOnly();
        setupCalculationOptions = value;
      }
    }

    public System.Collections.Generic.List<ITPSSetupObservation> SetupObservations {
      get { return setupObservations; }
      private set {
        ThrowIfReadOnly();
        setupObservations = value;
      }
    }

    public ITransformationParam TransformationParam {
      get { return transformationParam; }
      set {
        ThrowIfReadOnly();
        transformationParam = value;
      }
    }

    public bool Equals(TPSSetupApplication other) {
      if (!base.Equals((Application)other)) return false;
      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj) {
      return Equals(obj as TPSSetupApplication);
    }

    public bool Equals(ITPSSetupApplication other) {
      return TPSSetupApplicationMetadata.AreEqual(this, other);
    }

    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public TPSSetupApplication AsReadOnly() {
      this.MakeReadOnly();
      return this;
    }

    public TPSSetupApplication AsConstant() {
      this.MakeConstant();
      return this;
    }

    public TPSSetupApplication(TPSSetupApplication other)
        : this()
    {
        this.CloneFrom(other);
    }

    /// <summary> Creates a writable deep copy of this object. </summary>
    public TPSSetupApplication CreateWritableClone() {
      return new TPSSetupApplication(this);
    }

    static TPSSetupApplication() {
      HashCodeBuilder = new HashCodeBuilder<TPSSetupApplication>()
        .Include(x => x.SetupMethod)
        .Include(x => x.UserEnteredAzimuth)
        .Include(x => x.SdEasting)
        .Include(x => x.SdNorthing)
        .Include(x => x.SdHeight)
        .Include(x => x.SdHorizontalAngle)
        .Include(x => x.Scale)
        .Include(x => x.FreeStationSolutionKind)
        .Include(x => x.FreeStationHeightWeightingKind)
        .Include(x => x.SetupCalculationOptions)
        .Include(x => x.TransformationParam)
        .Compile();

      EqualsBuilder = new EqualsBuilder<TPSSetupApplication>()
        .Include(x => x.SetupMethod)
        .Include(x => x.UserEnteredAzimuth)
        .Include(x => x.SdEasting)
        .Include(x => x.SdNorthing)
        .Include(x => x.SdHeight)
        .Include(x => x.SdHorizontalAngle)
        .Include(x => x.Scale)
        .Include(x => x.FreeStationSolutionKind)
        .Include(x => x.FreeStationHeightWeightingKind)
        .Include(x => x.SetupCalculationOptions)
        .AreSequenceEqual(x => x.SetupObservations)
        .Include(x => x.TransformationParam)
        .Compile();
    }

    public TPSSetupApplication() {                          // invariant constructor
      userEnteredAzimuth = double.NaN;
      sdEasting = double.NaN;
      sdNorthing = double.NaN;
      sdHeight = double.NaN;
      sdHorizontalAngle = double.NaN;
      scale = double.NaN;
      setupObservations = new System.Collections.Generic.List<ITPSSetupObservation>();
    }
  
  
  }
}
