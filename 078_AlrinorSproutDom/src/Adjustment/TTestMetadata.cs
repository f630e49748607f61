using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Adjustment;

/// <summary>
///   Metadata for tTest domain object class.
///
///   Summary: Values of t-test: t-statistic wstatistic, t-test factor _ttest, estimated absolute errors of t-test values tetx, etxy, etxz, t-test kind ttest
///   "M" (observations), "V" (simulations)
/// </summary>
/// <seealso cref="TTest" />
/// <seealso cref="ITTest" />
[global::System.Serializable()]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class TTestMetadata : MetadataObject
{
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static readonly EqualsBuilder<ITTest> EqualsBuilder;
    static TTestMetadata()
    {
        EqualsBuilder = new EqualsBuilder<ITTest>().Compile();
    }
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
    public override Type DomType => typeof(TTest);
    public override Type InterfaceType => typeof(ITTest);
    #region Methods
    public static bool AreEqual(ITTest a, ITTest b)
    {
        return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    public override bool AreInterfaceEqual(object a, object b)
    {
        return AreEqual(a as ITTest, b as ITTest);
    }
    #endregion Methods

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
        return new Dictionary<string, IPropertyMetadata>
        {
            { nameof(ITTest.TTestValue), new PropertyMetadata<ITTest, double>(nameof(ITTest.TTestValue), (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(ITTest.TTestFactor), new PropertyMetadata<ITTest, double>(nameof(ITTest.TTestFactor), (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(ITTest.TTestEstimatedErrorX), new PropertyMetadata<ITTest, double>(nameof(ITTest.TTestEstimatedErrorX), (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(ITTest.TTestEstimatedErrorY), new PropertyMetadata<ITTest, double>(nameof(ITTest.TTestEstimatedErrorY), (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(ITTest.TTestEstimatedErrorZ), new PropertyMetadata<ITTest, double>(nameof(ITTest.TTestEstimatedErrorZ), (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(ITTest.TTestKind), new PropertyMetadata<ITTest, TTestKind>(nameof(ITTest.TTestKind), (MeasureBase)null, CheckedConstraints<TTestKind>.Empty, EnforcedConstraints<TTestKind>.Empty, false) }
        };
    }

    public TTestMetadata()
    {
    }
}
