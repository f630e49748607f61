/*
 * Supplies the predefined document context's unit, coordinate-system and GNSS setting governors,
 * picked once in the constructor by the type of perspective passed in. Each governor sits behind a
 * Lazy and is built on first read of its property. This context also overrides the property grid
 * pane key alongside the unit converter key.
 */
using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Telemetry.Contracts;

namespace Alrinor.Sprout.Windows.Components.DocumentContext {
	public sealed class PredefinedDocumentContext : DocumentContext {
		public PredefinedDocumentContext(IPerspective perspective) : base(perspective) {
			var globalPerspective = perspective as GlobalPerspective;
			if (globalPerspective != null) {
				// In the global perspective the units come from the GNSS antenna manager settings,
				// not from the user settings, so unit edits made in this context are written back
				// there.
				unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(globalPerspective.GNSSAntennaManagerSettings, p => (UnitSettings) p.UnitSettings, (p, u) => p.UnitSettings = u));
				coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => null);
				// With no project, both the coordinate-system and GNSS properties read as null.
				gnssSettings = new Lazy<ISettingGovernor<GNSSSettings>>(() => null);
				return;
			}
			var projectPerspective = perspective as ProjectPerspective;
			if (projectPerspective != null) {
				unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(projectPerspective.ProjectSettings, p => (UnitSettings) p.UnitSettings, (p, u) => p.UnitSettings = u));
				coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => ChildSettingGovernor.Create(projectPerspective.ProjectSettings, p => (CoordinateSystemSettings) p.CoordinateSystemSettings, (p, u) => p.CoordinateSystemSettings = u));
				// The GNSS governor is not wrapped in a child governor; the perspective's own
				// GNSSSettings is returned as-is, read from the perspective on first access.
				gnssSettings = new Lazy<ISettingGovernor<GNSSSettings>>(() => projectPerspective.GNSSSettings);
				return;
			}
			// Any other perspective type leaves all three properties returning null rather than
			// throwing.
			unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => null);
			coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => null);
			gnssSettings = new Lazy<ISettingGovernor<GNSSSettings>>(() => null);
		}

		public override ISettingGovernor<UnitSettings> UnitSettings => unitSettings.Value;
		public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => coordinateSystemSettings.Value;
		public override ISettingGovernor<GNSSSettings> GNSSSettings => gnssSettings.Value;

		public override string UnitConverterParameterKey => Alrinor.Sprout.Windows.Components.Contracts.UnitConverterParameterKeys.Predefined;
		/// <summary>
		/// Only this context supplies a property grid pane key, pointing at the predefined property
		/// grid pane.
		/// </summary>
		public override string PropertyGridPaneKey => Alrinor.Sprout.Windows.Components.Contracts.DockPaneKeys.PredefinedPropertyGrid;

		private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;
		private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
		private readonly Lazy<ISettingGovernor<GNSSSettings>> gnssSettings;
	}
}
