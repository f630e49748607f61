using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using TimeSpanFormat = Alrinor.Sprout.Model.Measures.TimeSpanFormat;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSProcessingErrorMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static readonly EqualsBuilder<IGNSSProcessingError> EqualsBuilder;

		static GNSSProcessingErrorMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGNSSProcessingError> ()
				.Include (a => a.Epoch)
				.Include (a => a.Validity)
				.Include (a => a.Error)
				.Include (a => a.Reason)
				.Include (a => a.SatelliteId)
				.Include (a => a.Setup)
				.Compile ();
			
			properties = new Lazy<IDictionary<string, IPropertyMetadata>> (CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof (GNSSProcessingError); }
		}

		public override Type InterfaceType
		{
			get { return typeof (IGNSSProcessingError); }
		}

		public static bool AreEqual (IGNSSProcessingError a, IGNSSProcessingError b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual (object a, object b)
		{
			return AreEqual(a as IGNSSProcessingError, b as IGNSSProcessingError);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties ()
		{
			return new Dictionary<string, IPropertyMetadata> {
				{ "Epoch", new PropertyMetadata<IGNSSProcessingError, Alrinor.Sprout.Math.Units.GPSTime>("Epoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) }, 
				{ "Validity", new PropertyMetadata<IGNSSProcessingError, System.TimeSpan>("Validity", new Alrinor.Sprout.Model.Measures.TimeSpan(TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, false) }, 
				{ "Error", new PropertyMetadata<IGNSSProcessingError, int>("Error", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) }, 
				{ "Reason", new PropertyMetadata<IGNSSProcessingError, int>("Reason", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) }, 
				{ "SatelliteId", new PropertyMetadata<IGNSSProcessingError, System.Nullable<GNSSSatelliteId>>("SatelliteId", null, CheckedConstraints<System.Nullable<GNSSSatelliteId>>.Empty, EnforcedConstraints<System.Nullable<GNSSSatelliteId>>.Empty, false) }, 
				{ "Setup", new PropertyMetadata<IGNSSProcessingError, IGNSSInstrumentSetup>("Setup", null, CheckedConstraints<IGNSSInstrumentSetup>.Empty, EnforcedConstraints<IGNSSInstrumentSetup>.Empty, false) }};
		}
	}
}
