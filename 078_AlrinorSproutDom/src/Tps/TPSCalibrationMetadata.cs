/*
 * Describes the TPS calibration record to the model layer: its concrete and interface types, a
 * name-keyed map of property metadata, and value equality over nine named members. The static
 * constructor compiles the equality comparer once, and both equality entry points go through it.
 * The property map is built on first access and then shared by every instance, because both it and
 * the comparer are static.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps
{
	[Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class TPSCalibrationMetadata : MetadataObject
	{
		/// <summary>
		/// A static constructor runs before any static member is first used, so EqualsBuilder is
		/// set before AreEqual or AreInterfaceEqual can call it.
		/// </summary>
		static TPSCalibrationMetadata()
		{
			// Only the members listed here count toward equality, so a property added to
			// ITPSCalibration without an Include line here is ignored when two records are
			// compared.
			EqualsBuilder = new EqualsBuilder<ITPSCalibration>()
				.Include((a) => a.Created)
				.Include((a) => a.CompensatorLongitudinalIndexError)
				.Include((a) => a.CompensatorTransversalIndexError)
				.Include((a) => a.VerticalIndexError)
				.Include((a) => a.HzCollimationError)
				.Include((a) => a.TiltingAxisError)
				.Include((a) => a.HorizontalATRCollimationError)
				.Include((a) => a.VerticalATRCollimationError)
				.Include((a) => a.StadiaFactor)
				.Compile();
		}

		public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		/// <summary>
		/// Lazy built from a factory defaults to thread-safe execution, so CreateProperties runs at
		/// most once even when the first accesses come from several threads.
		/// </summary>
		private static Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);

		public override Type DomType => typeof (TPSCalibration);

		public override Type InterfaceType => typeof (ITPSCalibration);
		
        private static EqualsBuilder<ITPSCalibration> EqualsBuilder;

		public static bool AreEqual(ITPSCalibration a, ITPSCalibration b) => EqualsBuilder.AreInterfaceEqual(a, b);
		
        /// <summary>
        /// The as casts turn any argument that does not implement ITPSCalibration into null before
        /// it reaches the comparer.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as ITPSCalibration, b as ITPSCalibration);

		/// <summary>
		/// Each key repeats the name given to its PropertyMetadata, so lookups by name find
		/// matching metadata. The eight error terms use an Angle measure, Created uses a
		/// date-and-time measure, and StadiaFactor passes null, so it has no measure. Every entry
		/// has empty checked and enforced constraints.
		/// </summary>
		private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>{{
            "Created", new PropertyMetadata<ITPSCalibration, System.DateTime>("Created", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)
        }, {
            "CompensatorLongitudinalIndexError", new PropertyMetadata<ITPSCalibration, System.Double>("CompensatorLongitudinalIndexError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "CompensatorTransversalIndexError", new PropertyMetadata<ITPSCalibration, System.Double>("CompensatorTransversalIndexError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "VerticalIndexError", new PropertyMetadata<ITPSCalibration, System.Double>("VerticalIndexError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "HzCollimationError", new PropertyMetadata<ITPSCalibration, System.Double>("HzCollimationError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "TiltingAxisError", new PropertyMetadata<ITPSCalibration, System.Double>("TiltingAxisError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "HorizontalATRCollimationError", new PropertyMetadata<ITPSCalibration, System.Double>("HorizontalATRCollimationError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "VerticalATRCollimationError", new PropertyMetadata<ITPSCalibration, System.Double>("VerticalATRCollimationError", new Angle(false), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }, {
            "StadiaFactor", new PropertyMetadata<ITPSCalibration, System.Double>("StadiaFactor", null, CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)
        }};
	}
}
