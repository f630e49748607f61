namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Data format names of the imported GNSS raw data whose tracks are processed after import.
    /// </summary>
    internal static class DataFormatNames
    {
        public const string Alrinor_SwissPro_DataSource = "Alrinor SwissPro DataSource";

        public const string RTCM_Data_Source = "RTCM Data Source";

        public const string Alrinor_GSI_GNSS_Observations = "Alrinor GSI GNSS Observations";
    }
}
