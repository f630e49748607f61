using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;



namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GalileoEphemerisMetadata : MetadataObject
	{
		static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }
		
		public override Type DomType { get { return typeof(GalileoEphemerisMetadata); } }
		public override Type InterfaceType { get { return typeof(IGalileoEphemeris); } }

		static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGNSSEphemeris)))
			{
				{ nameof(IGalileoEphemeris.Iodnav),
					new PropertyMetadata<IGalileoEphemeris, uint>(nameof(IGalileoEphemeris.Iodnav), null, CheckedConstraints<uint>.Empty,
						EnforcedConstraints<uint>.Empty) }, 
				{ nameof(IGalileoEphemeris.WeekNo),
					new PropertyMetadata<IGalileoEphemeris, ushort>(nameof(IGalileoEphemeris.WeekNo), null, CheckedConstraints<ushort>.Empty,
						EnforcedConstraints<ushort>.Empty) }, 
				{ nameof(IGalileoEphemeris.Health),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Health), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.DataSource),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.DataSource), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.Sisa),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.Sisa), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.Bgde),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.Bgde), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.Bgdb),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.Bgdb), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.DataValidity),
					new PropertyMetadata<IGalileoEphemeris, uint>(nameof(IGalileoEphemeris.DataValidity), null, CheckedConstraints<uint>.Empty,
						EnforcedConstraints<uint>.Empty) }, 
				{ nameof(IGalileoEphemeris.E1Offset),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.E1Offset), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.T0E),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.T0E), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.Crs),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Crs), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.DeltaN),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.DeltaN), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.T0c),
					new PropertyMetadata<IGalileoEphemeris, uint>(nameof(IGalileoEphemeris.T0c), null, CheckedConstraints<uint>.Empty,
						EnforcedConstraints<uint>.Empty) }, 
				{ nameof(IGalileoEphemeris.Af0),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Af0), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.Af1),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Af1), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.Af2),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Af2), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }
			};
		}
		public GalileoEphemerisMetadata()
		{
		}
		
		static EqualsBuilder<IGalileoEphemeris> EqualsBuilder;
		public static bool AreEqual(IGalileoEphemeris a, IGalileoEphemeris b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b)
				&& GNSSEphemerisMetadata.AreEqual(a, b)
				;
		}
		
		public override bool AreInterfaceEqual(object a, object b) {
			return AreEqual(a as IGalileoEphemeris, b as IGalileoEphemeris);
		}
	}
}
