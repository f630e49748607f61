namespace Alrinor.Sprout.Dom.Adjustment
{
  using System.CodeDom.Compiler;
  using System.Linq.Expressions;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;

  using Model;
  using Utility;
  using Math;
  using Model.Properties;

  [System.SerializableAttribute()]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class AdjustmentErrorMetadata : MetadataObject
  {
    private static System.Lazy<IDictionary<System.String, IPropertyMetadata>> properties = new System.Lazy<IDictionary<System.String, IPropertyMetadata>>(CreateProperties);

    private static EqualsBuilder<IAdjustmentError> 
      EqualsBuilder = new EqualsBuilder<IAdjustmentError>()
          .Include<AdjustmentErrorKind>(c => c.AdjustmentErrorKind)
          .Include<AdjustmentErrorReason>(c => c.AdjustmentErrorReason)
          .Include<System.Int32?>(c => c.NumberOfCoordinateObservations)
          .Include<System.Int32?>(c => c.NumberOfNotComputedParameters)
          .Include<System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>>(c => c.Stations)
          .Compile();

    public override IDictionary<System.String, IPropertyMetadata> Properties
    {
      get { return AdjustmentErrorMetadata.properties.Value; }
    }

    static AdjustmentErrorMetadata()
    {
      // I am just a method to guarantee that cctor is called
    }

    public override System.Type DomType
    {
      get
      {
        return typeof(AdjustmentError);
      }
    }

    public override System.Type InterfaceType
    {
      get { return typeof(IAdjustmentError); }
    }

    public static System.Boolean
      AreEqual(IAdjustmentError a, IAdjustmentError b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override System.Boolean AreInterfaceEqual(System.Object a, System.Object b)
    {
      return AreEqual(a as IAdjustmentError, b as IAdjustmentError);
    }

    private static System.Collections.Generic.Dictionary<System.String, IPropertyMetadata> CreateProperties()
    {
      return new System.Collections.Generic.Dictionary<System.String, IPropertyMetadata>
        {
            {
              "AdjustmentErrorKind",
              new PropertyMetadata<IAdjustmentError, Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorKind>(
              name: "AdjustmentErrorKind",
              measure: (Alrinor.Sprout.Model.Measures.MeasureBase)null,
              checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<AdjustmentErrorKind>.Empty,
              enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<AdjustmentErrorKind>.Empty
              )
            },
            {
              "AdjustmentErrorReason",
              new PropertyMetadata<IAdjustmentError, Alrinor.Sprout.Dom.Adjustment.AdjustmentErrorReason>(
              name: "AdjustmentErrorReason",
              measure: (Alrinor.Sprout.Model.Measures.MeasureBase)null,
              checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<AdjustmentErrorReason>.Empty,
              enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<AdjustmentErrorReason>.Empty
              )
            },
            {
              "NumberOfCoordinateObservations",
              new PropertyMetadata<IAdjustmentError, System.Int32?>(
              name: "NumberOfCoordinateObservations",
              measure: (Alrinor.Sprout.Model.Measures.MeasureBase)null,
              checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32?>.Empty,
              enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32?>.Empty
              )
            },
            {
              "NumberOfNotComputedParameters",
              new PropertyMetadata<IAdjustmentError, System.Int32?>(
              name: "NumberOfNotComputedParameters",
              measure: (Alrinor.Sprout.Model.Measures.MeasureBase)null,
              checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Int32?>.Empty,
              enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Int32?>.Empty
              )
            },
            {
              "Stations",
              new PropertyMetadata<IAdjustmentError, System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>>(
              name: "Stations",
              measure: (Alrinor.Sprout.Model.Measures.MeasureBase)null,
              checkedConstraints: Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>>.Empty,
              enforcedConstraints: Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>>.Empty
              )
            },
        };
    }
  }
}
