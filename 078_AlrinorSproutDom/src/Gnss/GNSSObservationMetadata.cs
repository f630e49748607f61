namespace Alrinor.Sprout.Dom.Gnss
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.CodeDom.Compiler;
  using Utility;
    		/// <summary>
		/// Class GNSSObservationMetadata.
		/// </summary>
		[Serializable]
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public sealed class GNSSObservationMetadata: MetadataObject
		{
					        		/// <summary>
			/// The properties
			/// </summary>
			private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

					        		/// <summary>
			/// The equals builder
			/// </summary>
			private static EqualsBuilder<IGNSSObservation> EqualsBuilder;

		static GNSSObservationMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IGNSSObservation>()
					.Include(a => a.Epoch)
					.Include(a => a.OccupationKind)
					.Include(a => a.DopplerCalculationUnit)
					.Include(a => a.ClockOffset)
					.Include(a => a.DataKind)
					.Include(a => a.TimeStatus)
					.Include(a => a.SatelliteObservations)
					.Compile();
		}
		
		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
		public override Type DomType => typeof (GNSSObservation);
		public override Type InterfaceType => typeof (IGNSSObservation);

		public static bool AreEqual(IGNSSObservation a, IGNSSObservation b)
		{
		    return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
		    return AreEqual(a as IGNSSObservation, b as IGNSSObservation);
		}
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return
				new Dictionary<string, IPropertyMetadata>
				{ { "Epoch", new PropertyMetadata<IGNSSObservation, Alrinor.Sprout.Math.Units.GPSTime>("Epoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) },
{ "OccupationKind", new PropertyMetadata<IGNSSObservation, OccupationKind>("OccupationKind", null, CheckedConstraints<OccupationKind>.Empty, EnforcedConstraints<OccupationKind>.Empty, false) },
{ "DopplerCalculationUnit", new PropertyMetadata<IGNSSObservation, int>("DopplerCalculationUnit", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
{ "ClockOffset", new PropertyMetadata<IGNSSObservation, double>("ClockOffset", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
{ "DataKind", new PropertyMetadata<IGNSSObservation, DataKind>("DataKind", null, CheckedConstraints<DataKind>.Empty, EnforcedConstraints<DataKind>.Empty, false) },
{ "TimeStatus", new PropertyMetadata<IGNSSObservation, TimeStatus>("TimeStatus", null, CheckedConstraints<TimeStatus>.Empty, EnforcedConstraints<TimeStatus>.Empty, false) },
{ "SatelliteObservations", new PropertyMetadata<IGNSSObservation, List<IGNSSSatelliteObservation>>("SatelliteObservations", null, CheckedConstraints<List<IGNSSSatelliteObservation>>.Empty, EnforcedConstraints<List<IGNSSSatelliteObservation>>.Empty, false) } };
		}
	}
}
