using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level {
  /// <inheritdoc cref="ILevelStaffCorrection"/>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class LevelStaffCorrectionMetadata : MetadataObject {
    private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
    private static EqualsBuilder<ILevelStaffCorrection> EqualsBuilder;

    static LevelStaffCorrectionMetadata() {
      EqualsBuilder =
        new EqualsBuilder<ILevelStaffCorrection>()
        .Include(domObject => domObject.ExpansionCoefficient)
        .Include(domObject => domObject.Temperature)
        .Include(domObject => domObject.CalibrationTemperature)
        .Compile();
    }

    /// <inheritdoc/>
    public override IDictionary<String, IPropertyMetadata> Properties {
      get { return properties.Value; }
    }

    /// <inheritdoc/>
    public override Type DomType {
      get { return typeof(LevelStaffCorrection); }
    }

    /// <inheritdoc/>
    public override Type InterfaceType {
      get { return typeof(ILevelStaffCorrection); }
    }

    /// <inheritdoc/>
    public static Boolean AreEqual(ILevelStaffCorrection a, ILevelStaffCorrection b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <inheritdoc/>
    public override Boolean AreInterfaceEqual(Object a, Object b) {
      return AreEqual(a as ILevelStaffCorrection, b as ILevelStaffCorrection);
    }

    /// <summary>
    /// Create the properties dictionary.
    /// </summary>
    private static Dictionary<String, IPropertyMetadata> CreateProperties() {
      var properties = new Dictionary<String, IPropertyMetadata>();
      properties.Add("ExpansionCoefficient", new PropertyMetadata<ILevelStaffCorrection, Double>("ExpansionCoefficient", (MeasureBase)null, new CheckedConstraints<Double>(new IsGreaterEqualConstraint<Double>(0.1), new IsLessEqualConstraint<Double>(50d), new PositiveConstraint<Double>()), EnforcedConstraints<Double>.Empty, false));
      properties.Add("Temperature", new PropertyMetadata<ILevelStaffCorrection, Double>("Temperature", new Temperature(), new CheckedConstraints<Double>(new IsGreaterEqualConstraint<Double>(243.15), new IsLessEqualConstraint<Double>(333.15)), EnforcedConstraints<Double>.Empty, false));
      properties.Add("CalibrationTemperature", new PropertyMetadata<ILevelStaffCorrection, Double>("CalibrationTemperature", new Temperature(), new CheckedConstraints<Double>(new IsGreaterEqualConstraint<Double>(243.15), new IsLessEqualConstraint<Double>(333.15)), EnforcedConstraints<Double>.Empty, false));
      return properties;
    }
  }
}
