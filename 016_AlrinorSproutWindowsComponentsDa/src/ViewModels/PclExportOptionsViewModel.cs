namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System.Threading.Tasks;

    /// <summary>
    /// Specifies an export options implementation for exporting to PCL.
    /// </summary>
    public sealed class PclExportOptionsViewModel : UnitAwareDataOptionViewModel
    {
        internal const string PclExportOptionsSettingKey = "PclExportOptions";

        public PclExportOptionsViewModel()
        {
            CanChangeLinearUnit = true;
            // Settings load on a background task, so LinearUnit may briefly hold its default until
            // LoadOptions finishes and calls Refresh.
            Task.Factory.StartNew(LoadOptions);
        }

        /// <summary>
        /// Creates and sets the PclExportOptions instance to be used for Export.
        /// </summary>
        public override Alrinor.Sprout.Dom.Data.IDataOptions CreateOptions()
        {
            Alrinor.Sprout.Dom.Data.PclExportOptions options = new Alrinor.Sprout.Dom.Data.PclExportOptions
            {
                LinearUnit = LinearUnit,
            };
            // The chosen unit is saved each time options are created, so the next session starts
            // with it.
            SaveSetting(options, PclExportOptionsSettingKey);
            return options;
        }

        /// <summary>
        /// Loads settings for <see cref="PclExportOptions"/>.
        /// </summary>
        private void LoadOptions()
        {
            // With no saved setting the unit falls back to metres.
            var options = LoadSettings<Alrinor.Sprout.Dom.Data.PclExportOptions>(PclExportOptionsSettingKey) ?? new Alrinor.Sprout.Dom.Data.PclExportOptions
            {
                LinearUnit = Math.Units.LinearUnit.Meter
            };
            LinearUnit = options.LinearUnit;

            // Refresh notifies the view, since LinearUnit is set from the background task after
            // construction.
            Refresh();
        }
    }
}
