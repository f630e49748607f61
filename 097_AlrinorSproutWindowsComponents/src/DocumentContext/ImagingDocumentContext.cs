/*
 * Supplies the imaging document context's unit and coordinate-system setting governors, picked
 * once in the constructor by the type of perspective passed in. Each governor sits behind a Lazy,
 * so it is only built when its property is first read and is then reused. The unit converter key
 * is a fixed imaging key.
 */
using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Telemetry.Contracts;

namespace Alrinor.Sprout.Windows.Components.DocumentContext {
	public sealed class ImagingDocumentContext : DocumentContext {
		/// <summary>
		/// A global perspective (the shared image catalog) takes the user's units and has no
		/// coordinate system; a project perspective takes both from the project settings; any
		/// other perspective yields null for both.
		/// </summary>
		public ImagingDocumentContext(IPerspective perspective) : base(perspective) {
			if (perspective is GlobalPerspective globalPerspective) {
				// The child governor reads the unit settings out of the user settings, casting
				// them to UnitSettings, and writes a replacement back into that same property, so
				// unit edits made here change the user's settings.
				unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(globalPerspective.UserSettings, p => (UnitSettings) p.UnitSettings, (p, u) => p.UnitSettings = u));
				// This factory yields null, so CoordinateSystemSettings reads as null and callers
				// must allow for it.
				coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => null);
				return;
			}
			if (perspective is ProjectPerspective projectPerspective) {
				unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => ChildSettingGovernor.Create(projectPerspective.ProjectSettings, p => (UnitSettings) p.UnitSettings, (p, u) => p.UnitSettings = u));
				coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => ChildSettingGovernor.Create(projectPerspective.ProjectSettings, p => (CoordinateSystemSettings) p.CoordinateSystemSettings, (p, u) => p.CoordinateSystemSettings = u));
				return;
			}
			unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => null);
			coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => null);
		}

		/// <summary>
		/// Value runs the factory chosen in the constructor on first read and returns that same
		/// governor afterwards.
		/// </summary>
		public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => coordinateSystemSettings.Value;
		public override ISettingGovernor<UnitSettings> UnitSettings => unitSettings.Value;

		public override string UnitConverterParameterKey => Alrinor.Sprout.Windows.Components.Contracts.UnitConverterParameterKeys.Imaging;

		private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;
		private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
	}
}
