namespace Alrinor.Sprout.Dom.Windows.Features
{
    /// <summary>
    /// Data format names that the feature view models compare a data source's format against.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The data format of total-station field data.
        /// </summary>
        internal const string DATAFORMAT_TPS = "TPS";
    }
}
