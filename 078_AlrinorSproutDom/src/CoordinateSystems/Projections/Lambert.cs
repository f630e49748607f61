namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections;

using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(LambertMetadata))]
public sealed class Lambert : ProjectionParam, ILambert, IMetadataProvider, IEquatable<ILambert>, IEquatable<Lambert> {
    private static readonly EqualsBuilder<Lambert> EqualsBuilder;
    private static readonly HashCodeBuilder<Lambert> HashCodeBuilder;

    [DataMember(Name = "fe")]
    private double falseE;

    [DataMember(Name = "fn")]
    private double falseN;

    [DataMember(Name = "p0")]
    private double phi0;

    [DataMember(Name = "p")]
    private double phi;

    [DataMember(Name = "l0")]
    private double lambda0;

    [DataMember(Name = "s")]
    private double scale;

    public Lambert() {
    }

    public Lambert(Lambert other) {
        this.CloneFrom(other);
    }

    public double FalseE {
        get => falseE;
        set {
            this.ThrowIfReadOnly();
            falseE = value;
        }
    }

    public double FalseN {
        get => falseN;
        set {
            this.ThrowIfReadOnly();
            falseN = value;
        }
    }

    public double Phi0 {
        get => phi0;
        set {
            this.ThrowIfReadOnly();
            phi0 = value;
        }
    }

    public double Phi {
        get => phi;
        set {
            this.ThrowIfReadOnly();
            phi = value;
        }
    }

    public double Lambda0 {
        get => lambda0;
        set {
            this.ThrowIfReadOnly();
            lambda0 = value;
        }
    }

    public double Scale {
        get => scale;
        set {
            this.ThrowIfReadOnly();
            scale = value;
        }
    }

    public bool Equals(Lambert other) {
        if (base.Equals(other)) {
            return EqualsBuilder.AreEqual(this, other);
        }

        return false;
    }

    public override bool Equals(object obj) {
        return this.Equals(obj as Lambert);
    }

    public bool Equals(ILambert other) {
        return LambertMetadata.AreEqual(this, other);
    }

    public override int GetHashCode() {
        return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public Lambert AsReadOnly() {
        this.MakeReadOnly();
        return this;
    }

    public Lambert AsConstant() {
        this.MakeConstant();
        return this;
    }

    public Lambert CreateWritableClone() {
        return new Lambert(this);
    }

    static Lambert() {
        var parameterExpression = Expression.Parameter(typeof(Lambert));
        EqualsBuilder = new EqualsBuilder<Lambert>()
                        .IncludeWithPrecision(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression, typeof(Lambert).GetMethod("get_FalseE")), parameterExpression), 12)
                        .IncludeWithPrecision(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression, typeof(Lambert).GetMethod("get_FalseN")), parameterExpression), 12)
                        .Include(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression, typeof(Lambert).GetMethod("get_Phi0")), parameterExpression))
                        .Include(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression, typeof(Lambert).GetMethod("get_Phi")), parameterExpression))
                        .Include(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression, typeof(Lambert).GetMethod("get_Lambda0")), parameterExpression))
                        .IncludeWithPrecision(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression, typeof(Lambert).GetMethod("get_Scale")), parameterExpression), 12)
                        .Compile();
        var parameterExpression2 = Expression.Parameter(typeof(Lambert));
        HashCodeBuilder = new HashCodeBuilder<Lambert>()
                          .IncludeWithPrecision(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression2, typeof(Lambert).GetMethod("get_FalseE")), parameterExpression2), 12)
                          .IncludeWithPrecision(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression2, typeof(Lambert).GetMethod("get_FalseN")), parameterExpression2), 12)
                          .Include(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression2, typeof(Lambert).GetMethod("get_Phi0")), parameterExpression2))
                          .Include(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression2, typeof(Lambert).GetMethod("get_Phi")), parameterExpression2))
                          .Include(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression2, typeof(Lambert).GetMethod("get_Lambda0")), parameterExpression2))
                          .IncludeWithPrecision(Expression.Lambda<Func<Lambert, double>>(Expression.Property(parameterExpression2, typeof(Lambert).GetMethod("get_Scale")), parameterExpression2), 12)
                          .Compile();
    }
}
