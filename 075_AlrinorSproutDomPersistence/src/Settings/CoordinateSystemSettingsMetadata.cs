using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class CoordinateSystemSettingsMetadata : MetadataObject {
		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType { get; } = typeof(CoordinateSystemSettings);
		public override Type InterfaceType { get; } = typeof(ICoordinateSystemSettings);

		public static bool AreEqual(ICoordinateSystemSettings a, ICoordinateSystemSettings b) => EqualsBuilder.AreInterfaceEqual(a, b);
		public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as ICoordinateSystemSettings, b as ICoordinateSystemSettings);

		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		private static EqualsBuilder<ICoordinateSystemSettings> EqualsBuilder;

		private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata> {
			[nameof(ICoordinateSystemSettings.CoordinateDisplay)] = new PropertyMetadata<ICoordinateSystemSettings, CoordinateDisplay>(nameof(ICoordinateSystemSettings.CoordinateDisplay), null, CheckedConstraints<CoordinateDisplay>.Empty, EnforcedConstraints<CoordinateDisplay>.Empty, false),
			[nameof(ICoordinateSystemSettings.CoordinateOrder)] = new PropertyMetadata<ICoordinateSystemSettings, CoordinateOrder>(nameof(ICoordinateSystemSettings.CoordinateOrder), null, CheckedConstraints<CoordinateOrder>.Empty, EnforcedConstraints<CoordinateOrder>.Empty, false),
			[nameof(ICoordinateSystemSettings.CoordinateSystem)] = new PropertyMetadata<ICoordinateSystemSettings, CoordinateSystemKind>(nameof(ICoordinateSystemSettings.CoordinateSystem), null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false),
			[nameof(ICoordinateSystemSettings.GeodeticDatum)] = new PropertyMetadata<ICoordinateSystemSettings, GeodeticDatumKind>(nameof(ICoordinateSystemSettings.GeodeticDatum), null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false),
			[nameof(ICoordinateSystemSettings.HeightKind)] = new PropertyMetadata<ICoordinateSystemSettings, HeightKind>(nameof(ICoordinateSystemSettings.HeightKind), null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false),
			[nameof(ICoordinateSystemSettings.ShowLocalCartesian)] = new PropertyMetadata<ICoordinateSystemSettings, bool>(nameof(ICoordinateSystemSettings.ShowLocalCartesian), null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false),
			[nameof(ICoordinateSystemSettings.ShowLocalGeodetic)] = new PropertyMetadata<ICoordinateSystemSettings, bool>(nameof(ICoordinateSystemSettings.ShowLocalGeodetic), null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false),
			[nameof(ICoordinateSystemSettings.ShowWGS84Cartesian)] = new PropertyMetadata<ICoordinateSystemSettings, bool>(nameof(ICoordinateSystemSettings.ShowWGS84Cartesian), null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false),
			[nameof(ICoordinateSystemSettings.ShowWGS84Geodetic)] = new PropertyMetadata<ICoordinateSystemSettings, bool>(nameof(ICoordinateSystemSettings.ShowWGS84Geodetic), null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false),
			[nameof(ICoordinateSystemSettings.ProjectCoordinatesEastingShift)] = new PropertyMetadata<ICoordinateSystemSettings, double>(nameof(ICoordinateSystemSettings.ProjectCoordinatesEastingShift), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false),
			[nameof(ICoordinateSystemSettings.ProjectCoordinatesNorthingShift)] = new PropertyMetadata<ICoordinateSystemSettings, double>(nameof(ICoordinateSystemSettings.ProjectCoordinatesNorthingShift), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false),
			[nameof(ICoordinateSystemSettings.AverageCombinedFactor)] = new PropertyMetadata<ICoordinateSystemSettings, double>(nameof(ICoordinateSystemSettings.AverageCombinedFactor), new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false),
			[nameof(ICoordinateSystemSettings.ProjectionScaleFactor)] = new PropertyMetadata<ICoordinateSystemSettings, double>(nameof(ICoordinateSystemSettings.ProjectionScaleFactor), new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false),
			[nameof(ICoordinateSystemSettings.ElevationScaleFactor)] = new PropertyMetadata<ICoordinateSystemSettings, double>(nameof(ICoordinateSystemSettings.ElevationScaleFactor), new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false),
			[nameof(ICoordinateSystemSettings.ProjectCoordinatesMethod)] = new PropertyMetadata<ICoordinateSystemSettings, ProjectCoordinatesMethod>(nameof(ICoordinateSystemSettings.ProjectCoordinatesMethod), null, CheckedConstraints<ProjectCoordinatesMethod>.Empty, EnforcedConstraints<ProjectCoordinatesMethod>.Empty, false),
		};
		static CoordinateSystemSettingsMetadata() {
			var builder = new EqualsBuilder<ICoordinateSystemSettings>();
			builder = builder.Include(i => i.CoordinateDisplay);
			builder = builder.Include(i => i.CoordinateOrder);
			builder = builder.Include(i => i.CoordinateSystem);
			builder = builder.Include(i => i.GeodeticDatum);
			builder = builder.Include(i => i.HeightKind);
			builder = builder.Include(i => i.ShowLocalCartesian);
			builder = builder.Include(i => i.ShowLocalGeodetic);
			builder = builder.Include(i => i.ShowWGS84Cartesian);
			builder = builder.Include(i => i.ShowWGS84Geodetic);
			builder = builder.Include(i => i.ProjectCoordinatesEastingShift);
			builder = builder.Include(i => i.ProjectCoordinatesNorthingShift);
			builder = builder.Include(i => i.AverageCombinedFactor);
			builder = builder.Include(i => i.ProjectionScaleFactor);
			builder = builder.Include(i => i.ElevationScaleFactor);
			builder = builder.Include(i => i.ProjectCoordinatesMethod);
			EqualsBuilder = builder.Compile();
		}
	}
}
