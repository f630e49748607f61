using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Telemetry.Contracts;

namespace Alrinor.Sprout.Windows.Components.DocumentContext {
	/// <summary>
	/// Serves only units and coordinate system; positioning settings are not overridden here.
	/// </summary>
	public sealed class ImagingDocumentContext : DocumentContext {
		public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => coordinateSystemSettings.Value;
		public override ISettingGovernor<UnitSettings> UnitSettings => unitSettings.Value;

		/// <summary>
		/// A separate converter key keeps imaging units apart from the predefined context's
		/// converter.
		/// </summary>
		public override string UnitConverterParameterKey => Alrinor.Sprout.Windows.Components.ParameterKeys.UNIT_CONVERTER_PARAMETER_033bea04be074b3986a62b8391c94322;

		private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;
		private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
	}
}
