using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Adjustment;

/// <summary>
///   Metadata for residual domain object class.
///
///   Summary: Minimum, mean, maximum, standard deviation of residuals, as analysed in the statistical test. Pixel. Applies
///   for image measurements only.
/// </summary>
/// <seealso cref="Residual" />
/// <seealso cref="IResidual" />
[global::System.Serializable()]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class ResidualMetadata : MetadataObject
{
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static readonly EqualsBuilder<IResidual> EqualsBuilder;
    static ResidualMetadata()
    {
        EqualsBuilder = new EqualsBuilder<IResidual>().Compile();
    }
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
    public override Type DomType => typeof(Residual);
    public override Type InterfaceType => typeof(IResidual);
    #region Methods
    public static bool AreEqual(IResidual a, IResidual b)
    {
        return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    public override bool AreInterfaceEqual(object a, object b)
    {
        return AreEqual(a as IResidual, b as IResidual);
    }
    #endregion Methods

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
        return new Dictionary<string, IPropertyMetadata>
        {
            { nameof(IResidual.Value), new PropertyMetadata<IResidual, double>(nameof(IResidual.Value), (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
        };
    }

    public ResidualMetadata()
    {
    }
}
