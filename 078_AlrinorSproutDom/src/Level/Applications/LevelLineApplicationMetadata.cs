namespace Alrinor.Sprout.Dom.Level.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    /// <summary>
    /// Defines metadata for instances of the <see cref="LevelLineApplication"/>.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LevelLineApplicationMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static readonly Alrinor.Sprout.Utility.EqualsBuilder<ILevelLineApplication> EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ILevelLineApplication>()
            .Include(a => a.LineId)
            .Include(a => a.Parameter)
            .Include(a => a.Description)
            .Include(a => a.StaffOneId)
            .Include(a => a.StaffTwoId)
            .Include(a => a.Method)
            .Include(a => a.HeightDifference)
            .Include(a => a.Distance)
            .Include(a => a.StartPoint)
            .Include(a => a.EndPoint)
            .Include(a => a.Result)
            .Include(a => a.AbsoluteStandardDeviation)
            .Include(a => a.RelativeStandardDeviation)
            .Compile();

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get { return typeof(LevelLineApplication); }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(ILevelLineApplication); }
        }

        /// <summary>
        /// Determines whether the two specified interfaces are equal.
        /// </summary>
        /// <param name="a">The first interface.</param>
        /// <param name="b">The second interface.</param>
        /// <returns>Returns true if the two specified interface are equal.</returns>
        public new static bool AreEqual(ILevelLineApplication a, ILevelLineApplication b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return ApplicationMetadata.AreEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILevelLineApplication, b as ILevelLineApplication);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var all = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IApplication)));
            all.Add(nameof(ILevelLineApplication.LineId), new PropertyMetadata<ILevelLineApplication, System.String>(nameof(ILevelLineApplication.LineId), null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            all.Add(nameof(ILevelLineApplication.LevelLineFlags), new PropertyMetadata<ILevelLineApplication, LevelLineFlags>(nameof(ILevelLineApplication.LevelLineFlags), null, CheckedConstraints<LevelLineFlags>.Empty, EnforcedConstraints<LevelLineFlags>.Empty, false));
            all.Add(nameof(ILevelLineApplication.Parameter), new PropertyMetadata<ILevelLineApplication, ILevelLineParameter>(nameof(ILevelLineApplication.Parameter), null, CheckedConstraints<ILevelLineParameter>.Empty, EnforcedConstraints<ILevelLineParameter>.Empty, false));
            all.Add(nameof(ILevelLineApplication.Description), new PropertyMetadata<ILevelLineApplication, System.String>(nameof(ILevelLineApplication.Description), null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            all.Add(nameof(ILevelLineApplication.StaffOneId), new PropertyMetadata<ILevelLineApplication, System.String>(nameof(ILevelLineApplication.StaffOneId), null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            all.Add(nameof(ILevelLineApplication.StaffTwoId), new PropertyMetadata<ILevelLineApplication, System.String>(nameof(ILevelLineApplication.StaffTwoId), null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            all.Add(nameof(ILevelLineApplication.Method), new PropertyMetadata<ILevelLineApplication, LevelMethod>(nameof(ILevelLineApplication.Method), null, CheckedConstraints<LevelMethod>.Empty, EnforcedConstraints<LevelMethod>.Empty, false));
            all.Add(nameof(ILevelLineApplication.HeightDifference), new PropertyMetadata<ILevelLineApplication, System.Double>(nameof(ILevelLineApplication.HeightDifference), (MeasureBase)new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            all.Add(nameof(ILevelLineApplication.Distance), new PropertyMetadata<ILevelLineApplication, System.Double>(nameof(ILevelLineApplication.Distance), (MeasureBase)new Distance(), new CheckedConstraints<Double>(new PositiveConstraint<System.Double>()), EnforcedConstraints<Double>.Empty, false));
            all.Add(nameof(ILevelLineApplication.StartPoint), new PropertyMetadata<ILevelLineApplication, ITechnicalPoint>(nameof(ILevelLineApplication.StartPoint), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false));
            all.Add(nameof(ILevelLineApplication.EndPoint), new PropertyMetadata<ILevelLineApplication, ITechnicalPoint>(nameof(ILevelLineApplication.EndPoint), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false));
            all.Add(nameof(ILevelLineApplication.Result), new PropertyMetadata<ILevelLineApplication, ILevelLineResult>(nameof(ILevelLineApplication.Result), null, CheckedConstraints<ILevelLineResult>.Empty, EnforcedConstraints<ILevelLineResult>.Empty, false));
            all.Add(nameof(ILevelLineApplication.LevelSetups), new PropertyMetadata<ILevelLineApplication, List<ILevelSetup>>(nameof(ILevelLineApplication.LevelSetups), null, CheckedConstraints<List<ILevelSetup>>.Empty, EnforcedConstraints<List<ILevelSetup>>.Empty, false));
            all.Add(nameof(ILevelLineApplication.AbsoluteStandardDeviation), new PropertyMetadata<ILevelLineApplication, System.Double>(nameof(ILevelLineApplication.AbsoluteStandardDeviation), null, new CheckedConstraints<Double>(new PositiveConstraint<System.Double>()), EnforcedConstraints<Double>.Empty, false));
            all.Add(nameof(ILevelLineApplication.RelativeStandardDeviation), new PropertyMetadata<ILevelLineApplication, System.Double>(nameof(ILevelLineApplication.RelativeStandardDeviation), null, new CheckedConstraints<Double>(new PositiveConstraint<System.Double>()), EnforcedConstraints<Double>.Empty, false));
            all.Add(nameof(ILevelLineApplication.AdjustedResult), new PropertyMetadata<ILevelLineApplication, Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult>(nameof(ILevelLineApplication.AdjustedResult), null, CheckedConstraints<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult>.Empty, false));
            return all;
        }
    }
}
