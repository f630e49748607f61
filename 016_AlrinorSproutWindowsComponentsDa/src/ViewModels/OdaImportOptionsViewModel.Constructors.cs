namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// The constructors of the ODA import options, as <see cref="OptionViewModelFactory"/> calls
    /// them: for the ODA importer itself, or for another format read through ODA (whose linear
    /// unit may then be chosen); the last used choices are loaded.
    /// </summary>
    public sealed partial class OdaImportOptionsViewModel
    {
        private const string SettingsKey = "OdaImportOptions";

        public OdaImportOptionsViewModel()
            : this(null)
        {
        }

        public OdaImportOptionsViewModel(string dataFormat)
        {
            this.dataFormat = dataFormat;
            this.LoadOptionsAndRefresh();
        }
    }
}
