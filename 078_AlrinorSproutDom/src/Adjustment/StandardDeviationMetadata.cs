using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Adjustment {
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class StandardDeviationMetadata : MetadataObject {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        public override Type DomType => typeof(StandardDeviation);
        public override Type InterfaceType => typeof(IStandardDeviation);
        private static EqualsBuilder<IStandardDeviation> EqualsBuilder = new EqualsBuilder<IStandardDeviation>().Include(r => r.AbsoluteStandardDeviationDirection).Include(r => r.AbsoluteStandardDeviationDistance).Include(r => r.RelativeStandardDeviationDistance).Include(r => r.AbsoluteStandardDeviationZenithAngle).Include(r => r.TPSStandardDeviationUsage).Include(r => r.AbsoluteStandardDeviationGNSSBaseline).Include(r => r.RelativeStandardDeviationGNSSBaseline).Include(r => r.GNSSStandardDeviationUsage).Include(r => r.AbsoluteStandardDeviationLevelledHeightDifference).Include(r => r.RelativeStandardDeviationLevelledHeightDifference).Include(r => r.LevelStandardDeviationUsage).Compile();
        public static bool AreEqual(IStandardDeviation a, IStandardDeviation b) => EqualsBuilder.AreInterfaceEqual(a, b);
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IStandardDeviation, b as IStandardDeviation);
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                ["AbsoluteStandardDeviationDirection"] = new PropertyMetadata<IStandardDeviation, double>("AbsoluteStandardDeviationDirection", new Direction(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(0.017453292519943295) }), EnforcedConstraints<double>.Empty, false),
                ["AbsoluteStandardDeviationDistance"] = new PropertyMetadata<IStandardDeviation, double>("AbsoluteStandardDeviationDistance", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(1.0) }), EnforcedConstraints<double>.Empty, false),
                ["RelativeStandardDeviationDistance"] = new PropertyMetadata<IStandardDeviation, double>("RelativeStandardDeviationDistance", new Ppm(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(100.0) }), EnforcedConstraints<double>.Empty, false),
                ["AbsoluteStandardDeviationZenithAngle"] = new PropertyMetadata<IStandardDeviation, double>("AbsoluteStandardDeviationZenithAngle", new Angle(true), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(0.017453292519943295) }), EnforcedConstraints<double>.Empty, false),
                ["TPSStandardDeviationUsage"] = new PropertyMetadata<IStandardDeviation, StandardDeviationUsage>("TPSStandardDeviationUsage", null, CheckedConstraints<StandardDeviationUsage>.Empty, EnforcedConstraints<StandardDeviationUsage>.Empty, false),
                ["AbsoluteStandardDeviationGNSSBaseline"] = new PropertyMetadata<IStandardDeviation, double>("AbsoluteStandardDeviationGNSSBaseline", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(1.0) }), EnforcedConstraints<double>.Empty, false),
                ["RelativeStandardDeviationGNSSBaseline"] = new PropertyMetadata<IStandardDeviation, double>("RelativeStandardDeviationGNSSBaseline", new Ppm(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(100.0) }), EnforcedConstraints<double>.Empty, false),
                ["GNSSStandardDeviationUsage"] = new PropertyMetadata<IStandardDeviation, StandardDeviationUsage>("GNSSStandardDeviationUsage", null, CheckedConstraints<StandardDeviationUsage>.Empty, EnforcedConstraints<StandardDeviationUsage>.Empty, false),
                ["AbsoluteStandardDeviationLevelledHeightDifference"] = new PropertyMetadata<IStandardDeviation, double>("AbsoluteStandardDeviationLevelledHeightDifference", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(5.0) }), EnforcedConstraints<double>.Empty, false),
                ["RelativeStandardDeviationLevelledHeightDifference"] = new PropertyMetadata<IStandardDeviation, double>("RelativeStandardDeviationLevelledHeightDifference", null, new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>(), new IsGreaterEqualConstraint<double>(0.0), new IsLessEqualConstraint<double>(10.0) }), EnforcedConstraints<double>.Empty, false),
                ["LevelStandardDeviationUsage"] = new PropertyMetadata<IStandardDeviation, StandardDeviationUsage>("LevelStandardDeviationUsage", null, CheckedConstraints<StandardDeviationUsage>.Empty, EnforcedConstraints<StandardDeviationUsage>.Empty, false),
            };
        }
    }
}
