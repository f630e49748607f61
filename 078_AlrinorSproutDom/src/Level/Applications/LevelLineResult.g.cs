namespace Alrinor.Sprout.Dom.Level.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Describes the properties of a leveling line result, including height differences, distances and delta values.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LevelLineResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        private static EqualsBuilder<ILevelLineResult> EqualsBuilder = new EqualsBuilder<ILevelLineResult>();
        public override System.Type DomType => typeof(LevelLineResult);
        public override System.Type InterfaceType => typeof(ILevelLineResult);

        public static bool AreEqual(ILevelLineResult a, ILevelLineResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILevelLineResult, b as ILevelLineResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var dictionary = new Dictionary<string, IPropertyMetadata>();
            dictionary.Add("UsedBalanceMethod", new PropertyMetadata<ILevelLineResult, LevelLineBalanceMethod>("UsedBalanceMethod", null, CheckedConstraints<LevelLineBalanceMethod>.Empty, EnforcedConstraints<LevelLineBalanceMethod>.Empty, false));
            dictionary.Add("Distance", new PropertyMetadata<ILevelLineResult, double>("Distance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("DeltaE", new PropertyMetadata<ILevelLineResult, double>("DeltaE", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("DeltaH", new PropertyMetadata<ILevelLineResult, double>("DeltaH", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("DeltaN", new PropertyMetadata<ILevelLineResult, double>("DeltaN", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("Height", new PropertyMetadata<ILevelLineResult, double>("Height", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("HorizontalDistance", new PropertyMetadata<ILevelLineResult, double>("HorizontalDistance", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            dictionary.Add("HeightDelta", new PropertyMetadata<ILevelLineResult, double>("HeightDelta", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("StraightLineDistance", new PropertyMetadata<ILevelLineResult, double>("StraightLineDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("Property10", new PropertyMetadata<ILevelLineResult, double>("Property10", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            dictionary.Add("Property11", new PropertyMetadata<ILevelLineResult, double>("Property11", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            return dictionary;
        }
    }
}
