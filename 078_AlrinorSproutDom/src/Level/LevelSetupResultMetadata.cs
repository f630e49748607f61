using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Level
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class LevelSetupResultMetadata
      : MetadataObject
    {
      public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

      public override Type DomType => typeof(LevelSetupResult);
      
      public override Type InterfaceType => typeof (ILevelSetupResult);

      private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => (IDictionary<string, IPropertyMetadata>) CreateProperties());

      private static Dictionary<string, IPropertyMetadata> CreateProperties()
      {
        return new Dictionary<string, IPropertyMetadata> {
          { "Chainage", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("Chainage", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "CurveDistance", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("CurveDistance", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "DefinedDepth", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("DefinedDepth", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "DefinedHorizontalDistance", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("DefinedHorizontalDistance", (MeasureBase) new Distance(), (ICheckedConstraints<Double>) new CheckedConstraints<Double>(new PositiveConstraint<Double>()), (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "DefinedLevel", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("DefinedLevel", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "DefinedSlopeDistance", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("DefinedSlopeDistance", (MeasureBase) new Distance(), (ICheckedConstraints<Double>) new CheckedConstraints<Double>(new PositiveConstraint<Double>()), (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "Eccentricity", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("Eccentricity", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "Elevation", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("Elevation", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "Filled", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("Filled", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "SlaveCount", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("SlaveCount", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) },
          { "Property11", (IPropertyMetadata) new PropertyMetadata<ILevelSetupResult, Double>("Property11", (MeasureBase) new Distance(), CheckedConstraints<Double>.Empty, (IEnforcedConstraints<Double>) EnforcedConstraints<Double>.Empty, false) }
        };
      }

      private static EqualsBuilder<ILevelSetupResult> EqualsBuilder = EqualsBuilder<ILevelSetupResult>.Instance.AddMembers(equalsBuilder => equalsBuilder.Add<Double>((Func<ILevelSetupResult, Double>) (t => t.InstrumentHorizon)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.HeightDifference)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.HeightDifferenceCorrection)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.StationDistance)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.StationDistanceBalance)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.TotalDistance)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.TotalDistanceBalance)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.StationDifference)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.TotalStationDifference)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.StationBacksigthsDifference)).Add<Double>((Func<ILevelSetupResult, Double>) (t => t.StationForesigthsDifference)));

      public static bool AreEqual(ILevelSetupResult a, ILevelSetupResult b)
      {
        return LevelSetupResultMetadata.EqualsBuilder.AreInterfaceEqual((object) a, (object) b);
      }

      public override bool AreInterfaceEqual(object a, object b)
      {
        return LevelSetupResultMetadata.AreEqual(a as ILevelSetupResult, b as ILevelSetupResult);
      }
    }
}
