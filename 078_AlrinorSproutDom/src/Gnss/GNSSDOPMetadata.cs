/*
 * Describes the GNSSDOP model type to the framework: its concrete and interface types, a table of
 * per-property metadata and an equality test. The static constructor compiles one comparer over
 * Epoch and the five DOP values, and both AreEqual and AreInterfaceEqual delegate to it. The
 * property table is built on the first read of Properties and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// DOP values describing receiver's state.
	/// 
	/// See https://en.wikipedia.org/wiki/Dilution_of_precision_(navigation)#BASIC_MATH/DEFINITIONS.
	/// </summary>
	[Serializable]
	[global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSDOPMetadata : MetadataObject
	{
		/// <summary>
		/// Lazy with its default mode runs CreateProperties at most once, even when several threads
		/// read Properties at the same time.
		/// </summary>
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
			new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override global::System.Type DomType
		{
			get { return typeof(GNSSDOP); }
		}

		public override global::System.Type InterfaceType
		{
			get { return typeof(IGNSSDOP); }
		}


		static GNSSDOPMetadata()
		{
			// Compile is called after all Include calls, so the comparer is built a single time
			// for the type before any comparison runs.
			EqualsBuilder = new EqualsBuilder<IGNSSDOP>()
.Include(obj => obj.Epoch)
.Include(obj => obj.PDOP)
.Include(obj => obj.HDOP)
.Include(obj => obj.GDOP)
.Include(obj => obj.VDOP)
.Include(obj => obj.TDOP)
.Compile();
		}

		private static EqualsBuilder<IGNSSDOP> EqualsBuilder;

		public static bool AreEqual(IGNSSDOP a, IGNSSDOP b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			// An argument that does not implement IGNSSDOP reaches AreEqual as null rather than
			// throwing an invalid cast exception.
			return AreEqual(a as IGNSSDOP, b as IGNSSDOP);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			// Every entry has empty checked and enforced constraints and false as its last
			// argument. Only Epoch gets a non-null second argument, a new Measures.GPSTime, while
			// the DOP doubles pass null.
			return new Dictionary<string, IPropertyMetadata>
			{
				{ "Epoch", new PropertyMetadata<IGNSSDOP, Alrinor.Sprout.Math.Units.GPSTime>("Epoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) },
				{ "PDOP", new PropertyMetadata<IGNSSDOP, double>("PDOP", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "HDOP", new PropertyMetadata<IGNSSDOP, double>("HDOP", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "GDOP", new PropertyMetadata<IGNSSDOP, double>("GDOP", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "VDOP", new PropertyMetadata<IGNSSDOP, double>("VDOP", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "TDOP", new PropertyMetadata<IGNSSDOP, double>("TDOP", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
			};
		}
	}
}
