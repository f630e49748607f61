namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// The data formats (IDataSource.DataFormat, upper case like the other format names of the domain) whose data sources
    /// DataSourcePresenter shows with their own coordinate-system rows (Dc also with a target system; Dws with its own
    /// definition list).
    /// </summary>
    internal static class DataSourceFormatConstants
    {
        public const string Cee = "CEE";

        public const string Dc = "DC";

        public const string Dws = "DWS";

        public const string Fc = "FC";

        public const string Fcs = "FCS";

        public const string Fws = "FWS";
    }
}
