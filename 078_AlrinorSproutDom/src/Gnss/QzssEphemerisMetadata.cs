namespace Alrinor.Sprout.Dom.Gnss
{
	using System;
	using System.Collections.Generic;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;

	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class QzssEphemerisMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		private static readonly EqualsBuilder<IQzssEphemeris> EqualsBuilder = new EqualsBuilder<IQzssEphemeris>()
								.Include(x => x.Tow)
								.Include(x => x.Health)
								.Include(x => x.IODE)
								.Include(x => x.IODC)
								.Include(x => x.AsFlag)
								.Include(x => x.Urai)
								.Include(x => x.FitInterval)
								.Include(x => x.Tgd)
								.Include(x => x.Toc)
								.Include(x => x.N)
			.Compile();

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return QzssEphemerisMetadata.properties.Value;
			}
		}

		public override Type DomType
		{
			get
			{
				return typeof(QzssEphemeris);
			}
		}

		public override Type InterfaceType
		{
			get
			{
				return typeof(IQzssEphemeris);
			}
		}

		public static bool AreEqual(IQzssEphemeris a, IQzssEphemeris b)
		{
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
				return false;

			return GNSSEphemerisMetadata.AreEqual((IGNSSEphemeris)a, (IGNSSEphemeris)b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return QzssEphemerisMetadata.AreEqual(a as IQzssEphemeris, b as IQzssEphemeris);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IGNSSEphemeris) }))
			{
				{ "Tow", new PropertyMetadata<IQzssEphemeris, uint>("Tow", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
				{ "Health", new PropertyMetadata<IQzssEphemeris, byte>("Health", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
				{ "IODE", new PropertyMetadata<IQzssEphemeris, ushort>("IODE", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
				{ "IODC", new PropertyMetadata<IQzssEphemeris, ushort>("IODC", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
				{ "AsFlag", new PropertyMetadata<IQzssEphemeris, byte>("AsFlag", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
				{ "Urai", new PropertyMetadata<IQzssEphemeris, byte>("Urai", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
				{ "FitInterval", new PropertyMetadata<IQzssEphemeris, byte>("FitInterval", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
				{ "Tgd", new PropertyMetadata<IQzssEphemeris, double>("Tgd", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "Toc", new PropertyMetadata<IQzssEphemeris, uint>("Toc", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
				{ "N", new PropertyMetadata<IQzssEphemeris, double>("N", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
			};
		}
	}
}
