using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CentringAndHeightErrorMetadata : MetadataObject
    {
        static CentringAndHeightErrorMetadata()
        {
            // equality builder
            var builder = new EqualsBuilder<ICentringAndHeightError>();

            builder = builder.Include(a => a.TPSInstrumentSetupCentringError);
            builder = builder.Include(a => a.TPSInstrumentSetupHeightError);
            builder = builder.Include(a => a.TPSTargetCentringError);
            builder = builder.Include(a => a.TPSTargetHeightError);
            builder = builder.Include(a => a.TPSCentringAndHeightErrorUsage);
            builder = builder.Include(a => a.GNSSReferenceCentringError);
            builder = builder.Include(a => a.GNSSReferenceHeightError);
            builder = builder.Include(a => a.GNSSRoverCentringError);
            builder = builder.Include(a => a.GNSSRoverHeightError);
            builder = builder.Include(a => a.GNSSCentringAndHeightErrorUsage);

            EqualsBuilder = builder.Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc/>
        public override Type DomType
        {
            get { return typeof(CentringAndHeightError); }
        }

        /// <inheritdoc/>
        public override Type InterfaceType
        {
            get { return typeof(ICentringAndHeightError); }
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>
        /// Returns <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(ICentringAndHeightError a, ICentringAndHeightError b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICentringAndHeightError, b as ICentringAndHeightError);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();

            properties.Add("TPSInstrumentSetupCentringError", new PropertyMetadata<ICentringAndHeightError, double>("TPSInstrumentSetupCentringError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("TPSInstrumentSetupHeightError", new PropertyMetadata<ICentringAndHeightError, double>("TPSInstrumentSetupHeightError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("TPSTargetCentringError", new PropertyMetadata<ICentringAndHeightError, double>("TPSTargetCentringError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("TPSTargetHeightError", new PropertyMetadata<ICentringAndHeightError, double>("TPSTargetHeightError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("TPSCentringAndHeightErrorUsage", new PropertyMetadata<ICentringAndHeightError, CentringAndHeightErrorUsage>("TPSCentringAndHeightErrorUsage", null, CheckedConstraints<CentringAndHeightErrorUsage>.Empty, EnforcedConstraints<CentringAndHeightErrorUsage>.Empty));
            properties.Add("GNSSReferenceCentringError", new PropertyMetadata<ICentringAndHeightError, double>("GNSSReferenceCentringError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("GNSSReferenceHeightError", new PropertyMetadata<ICentringAndHeightError, double>("GNSSReferenceHeightError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("GNSSRoverCentringError", new PropertyMetadata<ICentringAndHeightError, double>("GNSSRoverCentringError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("GNSSRoverHeightError", new PropertyMetadata<ICentringAndHeightError, double>("GNSSRoverHeightError", new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[]{
                        new PositiveConstraint<double>(),
                        new IsGreaterEqualConstraint<double>(0),
                        new IsLessEqualConstraint<double>(1),}), EnforcedConstraints<double>.Empty));
            properties.Add("GNSSCentringAndHeightErrorUsage", new PropertyMetadata<ICentringAndHeightError, CentringAndHeightErrorUsage>("GNSSCentringAndHeightErrorUsage", null, CheckedConstraints<CentringAndHeightErrorUsage>.Empty, EnforcedConstraints<CentringAndHeightErrorUsage>.Empty));

            return properties;
        }

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<ICentringAndHeightError> EqualsBuilder;
    }
}
