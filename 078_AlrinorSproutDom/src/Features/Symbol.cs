namespace Alrinor.Sprout.Dom.Features
{
  using System;
  using System.Linq.Expressions;
  using NLog;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using System.CodeDom.Compiler;

  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Geometry.Contracts;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(SymbolMetadata))]
  public sealed class Symbol : FeatureEntity, ISymbol, IEquatable<Symbol>
  {
    private static readonly EqualsBuilder<Symbol> EqualsBuilder;
    private static readonly HashCodeBuilder<Symbol> HashCodeBuilder;

    static Symbol()
    {
      EqualsBuilder = new EqualsBuilder<Symbol>().Compile();
      HashCodeBuilder = new HashCodeBuilder<Symbol>().Compile();
    }

    public override IShape Shape
    {
      get
      {
        return base.Shape;
      }
      set
      {
        if (!IsValidShape(value))
          throw new ArgumentException("Must be an instance of Alrinor.Sprout.Geometry.Shapes.Symbol");
        base.Shape = value;
      }
    }

    public static bool IsValidShape(IShape shape)
    {
      return shape is Alrinor.Sprout.Geometry.Shapes.Symbol;
    }

    public Symbol()
    {
    }

    public Symbol(Symbol other) =>
            CloneFrom(other);

    public bool Equals(Symbol other) =>
        base.Equals(other) && EqualsBuilder.AreEqual(this, other);

    public override bool Equals(object obj) =>
        Equals(obj as Symbol);

    public bool Equals(ISymbol other)
    {
      return SymbolMetadata.AreEqual(this, other);
    }

    public override int GetHashCode() =>
        HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

    public Symbol AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    public Symbol AsConstant()
    {
      MakeConstant();
      return this;
    }

    public Symbol CreateWritableClone() =>
      new Symbol(this);
  }
}
