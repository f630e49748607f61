using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Adjustment;

/// <summary>
///   Sprout tTest domain object class.
///
///   Summary: Values of t-test: t-statistic wstatistic, t-test factor _ttest, estimated absolute errors of t-test values tetx, etxy, etxz, t-test kind ttest
///   "M" (observations), "V" (simulations)
/// </summary>
/// <seealso cref="TTestMetadata" />
[global::System.Serializable()]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Dom.Adjustment.TTestMetadata))]
public sealed class TTest : DomainObject, ITTest, IMetadataProvider, IEquatable<ITTest>, IEquatable<TTest>
{
    [DataMember(Name = "ttv")]
    private double tTestValue = double.NaN;
    [DataMember(Name = "ttf")]
    private double tTestFactor = double.NaN;
    [DataMember(Name = "ttee1")]
    private double tTestEstimatedErrorX = double.NaN;
    [DataMember(Name = "ttee2")]
    private double tTestEstimatedErrorY = double.NaN;
    [DataMember(Name = "ttee3")]
    private double tTestEstimatedErrorZ = double.NaN;
    [DataMember(Name = "ttk")]
    private TTestKind tTestKind = default(TTestKind);
    private static readonly EqualsBuilder<TTest> EqualsBuilder;
    private static readonly HashCodeBuilder<TTest> HashCodeBuilder;
    static TTest()
    {
        EqualsBuilder = new EqualsBuilder<TTest>().Compile();
        HashCodeBuilder = new HashCodeBuilder<TTest>().Compile();
    }

    #region Construction
    public TTest()
    {
    }
    public TTest(TTest other)
    {
        CloneFrom(other);
    }

    /// <summary>
    ///   Value of t-test (statistic).
    ///   Unit: -.
    ///   This property belongs to metadata: <see cref="TTestMetadata" />.
    /// </summary>
    public double TTestValue
    {
        get => tTestValue;
        set
        {
            ThrowIfReadOnly();
            tTestValue = value;
        }
    }

    /// <summary>
    ///   Factor of (absolute error of alpha error sensitivity / t(1-alpha/2,nu)).
    ///   Unit: -.
    ///   This property belongs to metadata: <see cref="TTestMetadata" />.
    /// </summary>
    public double TTestFactor
    {
        get => tTestFactor;
        set
        {
            ThrowIfReadOnly();
            tTestFactor = value;
        }
    }

    /// <summary>
    ///   Estimated absolute error in X associated to single observation vector
    ///   Unit: Unknown.
    ///   This property belongs to metadata: <see cref="TTestMetadata" />.
    /// </summary>
    public double TTestEstimatedErrorX
    {
        get => tTestEstimatedErrorX;
        set
        {
            ThrowIfReadOnly();
            tTestEstimatedErrorX = value;
        }
    }

    /// <summary>
    ///   Estimated absolute error in Y associated to single observation vector
    ///   Unit: Unknown.
    ///   This property belongs to metadata: <see cref="TTestMetadata" />.
    /// </summary>
    public double TTestEstimatedErrorY
    {
        get => tTestEstimatedErrorY;
        set
        {
            ThrowIfReadOnly();
            tTestEstimatedErrorY = value;
        }
    }

    /// <summary>
    ///   Estimated absolute error in Z associated to single observation vector
    ///   Unit: Unknown.
    ///   This property belongs to metadata: <see cref="TTestMetadata" />.
    /// </summary>
    public double TTestEstimatedErrorZ
    {
        get => tTestEstimatedErrorZ;
        set
        {
            ThrowIfReadOnly();
            tTestEstimatedErrorZ = value;
        }
    }

    /// <summary>
    ///   Kind of t-test (observations, simulations).
    ///   Unit: -.
    ///   This property belongs to metadata: <see cref="TTestMetadata" />.
    /// </summary>
    public TTestKind TTestKind
    {
        get => tTestKind;
        set
        {
            ThrowIfReadOnly();
            tTestKind = value;
        }
    }
    #endregion Properties

    #region Interface implementations
    public bool Equals(TTest other)
    {
        if (other is null || other.GetType() != GetType()) return false;
        return EqualsBuilder.AreEqual(this, other);
    }
    public override bool Equals(object obj)
    {
        return Equals(obj as TTest);
    }
    public bool Equals(ITTest other)
    {
        return TTestMetadata.AreEqual(this, other);
    }
    public override int GetHashCode()
    {
        return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }
    #endregion Interface implementations

    #region Methods
    public TTest AsReadOnly()
    {
        MakeReadOnly();
        return this;
    }
    public TTest AsConstant()
    {
        MakeConstant();
        return this;
    }
    public TTest CreateWritableClone()
    {
        return new TTest(this);
    }
    #endregion Methods
}
