using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    public abstract partial class VolumeMethodViewModelBase<T>
    {
        private UnitSettingsViewModel unitSettingsViewModel;

        /// <summary>
        ///     The number of decimals volumes are shown with: the volume precision of the project's unit settings, or of the
        ///     default unit settings while no project is assigned.
        /// </summary>
        public int UserPrecision => (UnitSettings ?? new UnitSettings()).VolumeUnitPrecision;

        /// <summary>
        ///     The unit settings of the active project; it tells when they change.
        /// </summary>
        protected UnitSettingsViewModel UnitSettingsViewModel => unitSettingsViewModel ?? (unitSettingsViewModel = new UnitSettingsViewModel());
    }
}
