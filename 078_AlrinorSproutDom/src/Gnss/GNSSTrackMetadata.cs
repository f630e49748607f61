using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class GNSSTrackMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IGNSSTrack> EqualsBuilder;

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(GNSSTrack);

		public override Type InterfaceType => typeof(IGNSSTrack);

		static GNSSTrackMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IGNSSTrack>().Include<string>(o => o.Name).Include<GPSTime>(o => o.StartOfOccupation)
				.Include<TimeSpan>(o => o.OccupationTime)
				.Include<IPosition>(o => o.InitialPosition)
				.Include<IGNSSAntennaInfo>(o => o.AntennaInfo)
				.Include<IGNSSInstrumentInfo>(o => o.InstrumentInfo)
				.Include<IGNSSDiagnostic>(o => o.Diagnostic)
				.Include<IGNSSObservations>(o => o.Observations)
				.Compile();
		}

		public static bool AreEqual(IGNSSTrack a, IGNSSTrack b)
		{
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return false;
			}
			return GroupableMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSTrack, b as IGNSSTrack);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGroupable)))
			{
				{
					"Name",
					new PropertyMetadata<IGNSSTrack, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{
					"StartOfOccupation",
					new PropertyMetadata<IGNSSTrack, GPSTime>("StartOfOccupation", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<GPSTime>.Empty, EnforcedConstraints<GPSTime>.Empty, false)
				},
				{
					"OccupationTime",
					new PropertyMetadata<IGNSSTrack, TimeSpan>("OccupationTime", new Alrinor.Sprout.Model.Measures.TimeSpan(Alrinor.Sprout.Model.Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"InitialPosition",
					new PropertyMetadata<IGNSSTrack, IPosition>("InitialPosition", null, CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false)
				},
				{
					"AntennaInfo",
					new PropertyMetadata<IGNSSTrack, IGNSSAntennaInfo>("AntennaInfo", null, CheckedConstraints<IGNSSAntennaInfo>.Empty, EnforcedConstraints<IGNSSAntennaInfo>.Empty, false)
				},
				{
					"InstrumentInfo",
					new PropertyMetadata<IGNSSTrack, IGNSSInstrumentInfo>("InstrumentInfo", null, CheckedConstraints<IGNSSInstrumentInfo>.Empty, EnforcedConstraints<IGNSSInstrumentInfo>.Empty, false)
				},
				{
					"Diagnostic",
					new PropertyMetadata<IGNSSTrack, IGNSSDiagnostic>("Diagnostic", null, CheckedConstraints<IGNSSDiagnostic>.Empty, EnforcedConstraints<IGNSSDiagnostic>.Empty, false)
				},
				{
					"Observations",
					new PropertyMetadata<IGNSSTrack, IGNSSObservations>("Observations", null, CheckedConstraints<IGNSSObservations>.Empty, EnforcedConstraints<IGNSSObservations>.Empty, false)
				}
			};
		}

		public GNSSTrackMetadata()
		{
		}
	}
}
