using System;
using System.Collections.Generic;
using System.Collections;
using System.CodeDom.Compiler;
using System.Threading;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment {
  /// <summary>
  /// Represents the meta-data information of the AdjustedPointResult domain type.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class AdjustedPointResultMetadata : global::Alrinor.Sprout.Model.MetadataObject {

    #region Fields

    private static Lazy<IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties = new Lazy<IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties, LazyThreadSafetyMode.PublicationOnly);

    internal static EqualsBuilder<IAdjustedPointResult> EqualsBuilder = CreateEqualsBuilder();

    #endregion

    #region Static methods

    public static bool AreEqual(IAdjustedPointResult a, IAdjustedPointResult b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    #endregion

    #region Properties

    public override IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties {
      get {
        return properties.Value;
      }
    }
  
    public override Type DomType {
      get {
        return typeof(Alrinor.Sprout.Dom.Adjustment.AdjustedPointResult);
      }
    }

    public override Type InterfaceType {
      get {
        return typeof(Alrinor.Sprout.Dom.Adjustment.IAdjustedPointResult);
      }
    }

    #endregion

    #region Methods

    public override bool AreInterfaceEqual(object a, object b) {
      return AdjustedPointResultMetadata.AreEqual(a as IAdjustedPointResult, b as IAdjustedPointResult);
    }

    private static Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties() {
      return new Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> {
        { "AbsoluteErrorEllipseMajorRadius", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, double>("AbsoluteErrorEllipseMajorRadius", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false) },
        { "AbsoluteErrorEllipseMinorRadius", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, double>("AbsoluteErrorEllipseMinorRadius", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false) },
        { "AbsoluteErrorEllipseStandardDeviationHeight", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, double>("AbsoluteErrorEllipseStandardDeviationHeight", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false) },
        { "AbsoluteErrorEllipsePhi", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, double>("AbsoluteErrorEllipsePhi", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false) },
        { "Result", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, String>("Result", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
        { "Residuals", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, Dictionary<ObservationKind, IResidual>>("Residuals", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Dictionary<ObservationKind, IResidual>>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Dictionary<ObservationKind, IResidual>>.Empty, false) },
        { "ExternalReliability", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, IExternalReliability>("ExternalReliability", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<IExternalReliability>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IExternalReliability>.Empty, false) },
        { "TTest", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, ITTest>("TTest", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<ITTest>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ITTest>.Empty, false) },
        { "WTests", new global::Alrinor.Sprout.Model.PropertyMetadata<IAdjustedPointResult, Dictionary<ObservationKind, IWTest>>("WTests", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Dictionary<ObservationKind, IWTest>>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Dictionary<ObservationKind, IWTest>>.Empty, false) }
      };
    }

    #endregion

  }
}
