namespace Alrinor.Sprout.Windows.Components.Properties
{
    /// <summary>
    /// Texts of the flyouts that no resource piece declared; each is looked up under its name.
    /// </summary>
    public partial class Resources
    {
        public static string WindowsComponents_InfoFlyout_ObservationStatistics_ObservationDataNotAvailable => ResourceManager.GetString("WindowsComponents_InfoFlyout_ObservationStatistics_ObservationDataNotAvailable", resourceCulture);
    }
}
