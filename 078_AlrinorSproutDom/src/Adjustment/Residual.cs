using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
namespace Alrinor.Sprout.Dom.Adjustment;

/// <summary>
///   Sprout residual domain object class.
///
///   Summary: Minimum, mean, maximum, standard deviation of residuals, as analysed in the statistical test. Pixel. Applies
///   for image measurements only.
/// </summary>
/// <seealso cref="ResidualMetadata" />
[global::System.Serializable()]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Dom.Adjustment.ResidualMetadata))]
public sealed class Residual : DomainObject, IResidual, IMetadataProvider, IEquatable<IResidual>, IEquatable<Residual>
{
    [DataMember(Name = "v")]
    private double value = double.NaN;
    private static readonly EqualsBuilder<Residual> EqualsBuilder;
    private static readonly HashCodeBuilder<Residual> HashCodeBuilder;
    static Residual()
    {
        EqualsBuilder = new EqualsBuilder<Residual>().Compile();
        HashCodeBuilder = new HashCodeBuilder<Residual>().Compile();
    }

    #region Construction
    public Residual()
    {
    }
    public Residual(Residual other)
    {
        CloneFrom(other);
    }

    /// <summary>
    ///   Unit: px.
    ///   This property belongs to metadata: <see cref="ResidualMetadata" />.
    /// </summary>
    public double Value
    {
        get => value;
        set
        {
            ThrowIfReadOnly();
            this.value = value;
        }
    }
    #endregion Properties

    #region Interface implementations
    public bool Equals(Residual other)
    {
        if (other is null || other.GetType() != GetType()) return false;
        return EqualsBuilder.AreEqual(this, other);
    }
    public override bool Equals(object obj)
    {
        return Equals(obj as Residual);
    }
    public bool Equals(IResidual other)
    {
        return ResidualMetadata.AreEqual(this, other);
    }
    public override int GetHashCode()
    {
        return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }
    #endregion Interface implementations

    #region Methods
    public Residual AsReadOnly()
    {
        MakeReadOnly();
        return this;
    }
    public Residual AsConstant()
    {
        MakeConstant();
        return this;
    }
    public Residual CreateWritableClone()
    {
        return new Residual(this);
    }
    #endregion Methods
}
