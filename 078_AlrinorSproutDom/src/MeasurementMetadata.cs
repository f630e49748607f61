namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    /// <summary>
    /// This class performs validations on instances of the Measurement class.
    /// </summary>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MeasurementMetadata : global::Alrinor.Sprout.Model.MetadataObject
    {
        private static global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        /// <summary>
        /// Equality of measurements rests on DateTime alone; two measurements with the same
        /// timestamp but different setups or results compare equal.
        /// </summary>
        private static global::Alrinor.Sprout.Utility.EqualsBuilder<IMeasurement> EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<IMeasurement>()
            .Include(m => m.DateTime)
            .Compile();

        /// <summary>
        /// Initializes static members of the <see cref="MeasurementMetadata"/> class.
        /// </summary>
        static MeasurementMetadata()
        {
            // Deferred so the table is only created on the first read of Properties.
            properties = new global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the type of the dom.
        /// </summary>
        /// <value>The type of the dom.</value>
        public override global::System.Type DomType
        {
            get { return typeof(Measurement); }
        }

        /// <summary>
        /// Gets the type of the interface.
        /// </summary>
        /// <value>The type of the interface.</value>
        public override global::System.Type InterfaceType
        {
            get { return typeof(IMeasurement); }
        }

        /// <summary>
        /// Gets the type of the bare.
        /// </summary>
        /// <value>The type of the bare.</value>
        public override global::System.Type BareType
        {
            get { return typeof(MeasurementEntity); }
        }

        /// <summary>
        /// Determines whether the specified a and b are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns><c>true</c> if the specified a and b are equal; otherwise, <c>false</c>.</returns>
        public static bool AreEqual(IMeasurement a, IMeasurement b)
        {
            // Unlike setups, nothing beyond the builder is consulted, so no base or groupable
            // comparison is added.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines whether the specified a and b are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns><c>true</c> if the specified a and b are equal; otherwise, <c>false</c>.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // Non-IMeasurement arguments are turned into null before comparing.
            return AreEqual(a as IMeasurement, b as IMeasurement);
        }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        /// <returns>System.Collections.Generic.Dictionary&lt;System.String, global::Alrinor.Sprout.Model.IPropertyMetadata&gt;.</returns>
        private static Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            // This table is built from scratch, not from merged base metadata; a duplicate key
            // makes Add throw ArgumentException.
            Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> properties = new Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>();
            // Only DateTime is given a measure; the remaining entries pass null for it.
            properties.Add("DateTime", new global::Alrinor.Sprout.Model.PropertyMetadata<IMeasurement, System.DateTime>("DateTime", new global::Alrinor.Sprout.Model.Measures.DateTime(), global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.DateTime>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.DateTime>.Empty, false));
            properties.Add("MeasurementFlags", new global::Alrinor.Sprout.Model.PropertyMetadata<IMeasurement, MeasurementFlags>("MeasurementFlags", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<MeasurementFlags>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<MeasurementFlags>.Empty, false));
            // Source and Target both carry a not-null check, so a measurement without
            // either setup fails validation; every other entry has empty constraint sets.
            properties.Add("Source", new global::Alrinor.Sprout.Model.PropertyMetadata<IMeasurement, ISetup>("Source", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<ISetup>(new global::Alrinor.Sprout.Model.Constraints.NotNullConstraint()), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ISetup>.Empty, false));
            properties.Add("Target", new global::Alrinor.Sprout.Model.PropertyMetadata<IMeasurement, ISetup>("Target", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<ISetup>(new global::Alrinor.Sprout.Model.Constraints.NotNullConstraint()), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ISetup>.Empty, false));
            properties.Add("AdjustedResult", new global::Alrinor.Sprout.Model.PropertyMetadata<IMeasurement, IAdjustedMeasurementResult>("AdjustedResult", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<IAdjustedMeasurementResult>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IAdjustedMeasurementResult>.Empty, false));
            properties.Add("GNSSProcessingResult", new global::Alrinor.Sprout.Model.PropertyMetadata<IMeasurement, IGNSSProcessingMeasurementResult>("GNSSProcessingResult", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<IGNSSProcessingMeasurementResult>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IGNSSProcessingMeasurementResult>.Empty, false));
            return properties;
        }
    }
}
