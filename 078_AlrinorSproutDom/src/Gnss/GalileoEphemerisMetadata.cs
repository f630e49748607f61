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
				{ nameof(IGalileoEphemeris.Tow),
					new PropertyMetadata<IGalileoEphemeris, uint>(nameof(IGalileoEphemeris.Tow), null, CheckedConstraints<uint>.Empty,
						EnforcedConstraints<uint>.Empty) }, 
				{ nameof(IGalileoEphemeris.IODE),
					new PropertyMetadata<IGalileoEphemeris, ushort>(nameof(IGalileoEphemeris.IODE), null, CheckedConstraints<ushort>.Empty,
						EnforcedConstraints<ushort>.Empty) }, 
				{ nameof(IGalileoEphemeris.BgdE5a),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.BgdE5a), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.SISA),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.SISA), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.DataRecFlag),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.DataRecFlag), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.FNavStatus),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.FNavStatus), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.INavStatus),
					new PropertyMetadata<IGalileoEphemeris, byte>(nameof(IGalileoEphemeris.INavStatus), null, CheckedConstraints<byte>.Empty,
						EnforcedConstraints<byte>.Empty) }, 
				{ nameof(IGalileoEphemeris.TocE5a),
					new PropertyMetadata<IGalileoEphemeris, uint>(nameof(IGalileoEphemeris.TocE5a), null, CheckedConstraints<uint>.Empty,
						EnforcedConstraints<uint>.Empty) }, 
				{ nameof(IGalileoEphemeris.Af0E5a),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Af0E5a), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.Af1E5a),
					new PropertyMetadata<IGalileoEphemeris, double>(nameof(IGalileoEphemeris.Af1E5a), null, CheckedConstraints<double>.Empty,
						EnforcedConstraints<double>.Empty) }, 
				{ nameof(IGalileoEphemeris.TocE5b),
					new PropertyMetadata<IGalileoEphemeris, uint>(nameof(IGalileoEphemeris.TocE5b), null, CheckedConstraints<uint>.Empty,
						EnforcedConstraints<uint>.Empty) }, 
			};
		}
		public GalileoEphemerisMetadata()
		{
		}
		
		static EqualsBuilder<IGalileoEphemeris> EqualsBuilder;

		static GalileoEphemerisMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IGalileoEphemeris>().Include(a => a.Tow).Include(a => a.IODE).Include(a => a.BgdE5a).Include(a => a.SISA).Include(a => a.DataRecFlag).Include(a => a.FNavStatus).Include(a => a.INavStatus).Include(a => a.TocE5a).Include(a => a.Af0E5a).Include(a => a.Af1E5a).Include(a => a.Crs).Include(a => a.DeltaN).Include(a => a.TocE5b).Include(a => a.Af0).Include(a => a.Af1).Include(a => a.Af2).Compile();
		}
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
