using System;
using System.Linq;
using System.Runtime.Serialization; using System.Runtime.CompilerServices; using System.Windows;using System.Collections.Generic;using System.CodeDom.Compiler;using System.Diagnostics;using System.Linq.Expressions;using Alrinor.Sprout.Utility;using Alrinor.Sprout.Extensions;using Alrinor.Sprout.Model;using Alrinor.Sprout.Model.Windows;using Alrinor.Sprout.Geometry;using Alrinor.Sprout.Persistence;using Alrinor.Sprout.Windows;using Alrinor.Sprout.Windows.Controls;using Alrinor.Sprout.Dom.Adjustment;using Alrinor.Sprout.Dom.Utility;namespace Alrinor.Sprout.Dom.Windows.Adjustment { 
/// <summary>
/// ViewModel for the <see cref="KernelResult"/> type.
/// </summary><seealso cref="KernelResult"/>
[MetadataType(typeof(KernelResultMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
public class KernelResultViewModel : SproutDomainViewModel, IKernelResult, IEquatable<IKernelResult> {
    /// <summary>
    /// Creates a ViewModel wrapping the given <see cref="KernelResult"/>.
    /// </summary>
    /// <param name="boxedObject">The wrapped domain object.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public KernelResultViewModel(KernelResult boxedObject) : base(boxedObject) {
        Stations = boxedObject.Stations.Select(o => o.ToViewModel<TechnicalPointViewModel>()).Cast<ITechnicalPoint>().ToList();
        Measurements = boxedObject.Measurements.Select(o => o.ToMeasurementViewModel()).Cast<IMeasurement>().ToList();
    }

    /// <summary>
    /// Parameterless default constructor. Not intended for direct use.
    /// </summary>
    /// <remarks>Required for various serialization technologies.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected KernelResultViewModel() : base(new KernelResult()) {
        InputStations = new List<ITechnicalPoint> {TechnicalPointViewModelHelper.CreateTechnicalPoint()};
        Stations = new List<ITechnicalPoint> {TechnicalPointViewModelHelper.CreateTechnicalPoint()};
        Measurements = new List<IMeasurement> {MeasurementViewModelHelper.CreateMeasurement()};
    }
    #region ViewModel Properties
    public List<ITechnicalPoint> Stations {
        get { return _stations; }
        private set { _stations = value.Select(t => t.ToViewModel<TechnicalPointViewModel>()).Cast<ITechnicalPoint>().ToList(); }
    }

    public List<IMeasurement> Measurements {
        get { return _measurements; }
        private set { _measurements = value.Select(m => m.ToMeasurementViewModel()).Cast<IMeasurement>().ToList(); }
    }

    public List<ITechnicalPoint> InputStations {
        get { return _inputStations; }
        set { _inputStations = value; }
    }

    public double AdjustedScaleFactorCorrection {
        get { return _adjustedScaleFactorCorrection; }
        set { _adjustedScaleFactorCorrection = value; }
    }

    public double AdjustedScaleFactorCorrectionResidual {
        get { return _adjustedScaleFactorCorrectionResidual; }
        set { _adjustedScaleFactorCorrectionResidual = value; }
    }

    public double StandardDeviationAdjustedScaleFactorCorrection {
        get { return _standardDeviationAdjustedScaleFactorCorrection; }
        set { _standardDeviationAdjustedScaleFactorCorrection = value; }
    }

    public double AdjustedRefractionCoefficientCorrection {
        get { return _adjustedRefractionCoefficientCorrection; }
        set { _adjustedRefractionCoefficientCorrection = value; }
    }

    public double AdjustedRefractionCoefficientCorrectionResidual {
        get { return _adjustedRefractionCoefficientCorrectionResidual; }
        set { _adjustedRefractionCoefficientCorrectionResidual = value; }
    }

    public double StandardDeviationRefractionCoefficientCorrection {
        get { return _standardDeviationRefractionCoefficientCorrection; }
        set { _standardDeviationRefractionCoefficientCorrection = value; }
    }

    public double AdjustedGNSSRotationXCorrection {
        get { return _adjustedGNSSRotationXCorrection; }
        set { _adjustedGNSSRotationXCorrection = value; }
    }

    public double AdjustedGNSSRotationXCorrectionResidual {
        get { return _adjustedGNSSRotationXCorrectionResidual; }
        set { _adjustedGNSSRotationXCorrectionResidual = value; }
    }

    public double StandardDeviationAdjustedGNSSRotationXCorrection {
        get { return _standardDeviationAdjustedGNSSRotationXCorrection; }
        set { _standardDeviationAdjustedGNSSRotationXCorrection = value; }
    }

    public double AdjustedGNSSRotationYCorrection {
        get { return _adjustedGNSSRotationYCorrection; }
        set { _adjustedGNSSRotationYCorrection = value; }
    }

    public double AdjustedGNSSRotationYCorrectionResidual {
        get { return _adjustedGNSSRotationYCorrectionResidual; }
        set { _adjustedGNSSRotationYCorrectionResidual = value; }
    }

    public double StandardDeviationAdjustedGNSSRotationYCorrection {
        get { return _standardDeviationAdjustedGNSSRotationYCorrection; }
        set { _standardDeviationAdjustedGNSSRotationYCorrection = value; }
    }

    public double AdjustedGNSSRotationZCorrection {
        get { return _adjustedGNSSRotationZCorrection; }
        set { _adjustedGNSSRotationZCorrection = value; }
    }

    public double AdjustedGNSSRotationZCorrectionResidual {
        get { return _adjustedGNSSRotationZCorrectionResidual; }
        set { _adjustedGNSSRotationZCorrectionResidual = value; }
    }

    public double StandardDeviationAdjustedGNSSRotationZCorrection {
        get { return _standardDeviationAdjustedGNSSRotationZCorrection; }
        set { _standardDeviationAdjustedGNSSRotationZCorrection = value; }
    }

    public double AdjustedGNSSScaleFactorCorrection {
        get { return _adjustedGNSSScaleFactorCorrection; }
        set { _adjustedGNSSScaleFactorCorrection = value; }
    }

    public double AdjustedGNSSScaleFactorCorrectionResidual {
        get { return _adjustedGNSSScaleFactorCorrectionResidual; }
        set { _adjustedGNSSScaleFactorCorrectionResidual = value; }
    }

    public double StandardDeviationAdjustedGNSSScaleFactorCorrection {
        get { return _standardDeviationAdjustedGNSSScaleFactorCorrection; }
        set { _standardDeviationAdjustedGNSSScaleFactorCorrection = value; }
    }
    #endregion 
    #region Overridden Methods
    /// <summary>
    /// Basic string serialization.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() { return ToStringFormatter.Stringify(this); }
    static ToStringBuilder<KernelResultViewModel> ToStringFormatter = new ToStringBuilder<KernelResultViewModel>().IncludeAllPublic().Compile();

    /// <summary>
    /// Basic internal object equality test.
    /// </summary>
    /// <param name="other">The object to test for equality with <c>this</c> object.</param>
    /// <returns>
    /// <c>true</c> if <c>this</c> and <paramref name="other"/> are considered to be equal;
    /// otherwise <c>false</c>.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(KernelResultViewModel other) { return EqualsTester.Equals(this, other); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(IKernelResult other) { return EqualsTester.Equals(this, other as KernelResultViewModel); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj) { return Equals(obj as KernelResultViewModel); }
    static EqualsBuilder<KernelResultViewModel> EqualsTester = new EqualsBuilder<KernelResultViewModel>().Include(o => o.AdjustedScaleFactorCorrection).Include(o => o.AdjustedScaleFactorCorrectionResidual).Include(o => o.StandardDeviationAdjustedScaleFactorCorrection).Include(o => o.AdjustedRefractionCoefficientCorrection).Include(o => o.AdjustedRefractionCoefficientCorrectionResidual).Include(o => o.StandardDeviationRefractionCoefficientCorrection).Include(o => o.AdjustedGNSSRotationXCorrection).Include(o => o.AdjustedGNSSRotationXCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSRotationXCorrection).Include(o => o.AdjustedGNSSRotationYCorrection).Include(o => o.AdjustedGNSSRotationYCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSRotationYCorrection).Include(o => o.AdjustedGNSSRotationZCorrection).Include(o => o.AdjustedGNSSRotationZCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSRotationZCorrection).Include(o => o.AdjustedGNSSScaleFactorCorrection).Include(o => o.AdjustedGNSSScaleFactorCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSScaleFactorCorrection).Compile();

    /// <summary>
    /// Override for GetHashCode.
    /// </summary>
    /// <returns>A hash code for this object.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() { return HashCodeFormatter.GetHashCode(this); }
    static HashCodeBuilder<KernelResultViewModel> HashCodeFormatter = new HashCodeBuilder<KernelResultViewModel>().Include(o => o.AdjustedScaleFactorCorrection).Include(o => o.AdjustedScaleFactorCorrectionResidual).Include(o => o.StandardDeviationAdjustedScaleFactorCorrection).Include(o => o.AdjustedRefractionCoefficientCorrection).Include(o => o.AdjustedRefractionCoefficientCorrectionResidual).Include(o => o.StandardDeviationRefractionCoefficientCorrection).Include(o => o.AdjustedGNSSRotationXCorrection).Include(o => o.AdjustedGNSSRotationXCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSRotationXCorrection).Include(o => o.AdjustedGNSSRotationYCorrection).Include(o => o.AdjustedGNSSRotationYCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSRotationYCorrection).Include(o => o.AdjustedGNSSRotationZCorrection).Include(o => o.AdjustedGNSSRotationZCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSRotationZCorrection).Include(o => o.AdjustedGNSSScaleFactorCorrection).Include(o => o.AdjustedGNSSScaleFactorCorrectionResidual).Include(o => o.StandardDeviationAdjustedGNSSScaleFactorCorrection).Compile();
    List<ITechnicalPoint> _stations = new List<ITechnicalPoint>();
    List<IMeasurement> _measurements = new List<IMeasurement>();
    List<ITechnicalPoint> _inputStations = new List<ITechnicalPoint>();
    double _adjustedScaleFactorCorrection;
    double _adjustedScaleFactorCorrectionResidual;
    double _standardDeviationAdjustedScaleFactorCorrection;
    double _adjustedRefractionCoefficientCorrection;
    double _adjustedRefractionCoefficientCorrectionResidual;
    double _standardDeviationRefractionCoefficientCorrection;
    double _adjustedGNSSRotationXCorrection;
    double _adjustedGNSSRotationXCorrectionResidual;
    double _standardDeviationAdjustedGNSSRotationXCorrection;
    double _adjustedGNSSRotationYCorrection;
    double _adjustedGNSSRotationYCorrectionResidual;
    double _standardDeviationAdjustedGNSSRotationYCorrection;
    double _adjustedGNSSRotationZCorrection;
    double _adjustedGNSSRotationZCorrectionResidual;
    double _standardDeviationAdjustedGNSSRotationZCorrection;
    double _adjustedGNSSScaleFactorCorrection;
    double _adjustedGNSSScaleFactorCorrectionResidual;
    double _standardDeviationAdjustedGNSSScaleFactorCorrection;
    #endregion
}
}
