using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class RinexExportOptionsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IRinexExportOptions> EqualsBuilder;
		
		static RinexExportOptionsMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IRinexExportOptions>()
				.Include(a => a.Version)
				.Include(a => a.SeparateFilesForTracks)
				.Include(a => a.IgnoreWindows)
				.Include(a => a.SatelliteSystems)
				.Compile();
		}
		
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}
		
		public override Type DomType { get { return typeof(RinexExportOptions); } }
		
		public override Type InterfaceType { get { return typeof(IRinexExportOptions); } }
		
		public static bool AreEqual(IRinexExportOptions a, IRinexExportOptions b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IRinexExportOptions, b as IRinexExportOptions);
		}
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{
					"Version",
					new PropertyMetadata<IRinexExportOptions, RinexVersions>(
						"Version",
						null,
						CheckedConstraints<RinexVersions>.Empty,
						EnforcedConstraints<RinexVersions>.Empty,
						false)
				},
				{
					"SeparateFilesForTracks",
					new PropertyMetadata<IRinexExportOptions, bool>(
						"SeparateFilesForTracks",
						null,
						CheckedConstraints<bool>.Empty,
						EnforcedConstraints<bool>.Empty,
						false)
				},
				{
					"IgnoreWindows",
					new PropertyMetadata<IRinexExportOptions, bool>(
						"IgnoreWindows",
						null,
						CheckedConstraints<bool>.Empty,
						EnforcedConstraints<bool>.Empty,
						false)
				},
				{
					"SatelliteSystems",
					new PropertyMetadata<IRinexExportOptions, Gnss.SatelliteSystem>(
						"SatelliteSystems",
						null,
						CheckedConstraints<Gnss.SatelliteSystem>.Empty,
						EnforcedConstraints<Gnss.SatelliteSystem>.Empty,
						false)
				}
			};
		}
	}

}
