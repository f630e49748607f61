namespace Alrinor.Sprout.Windows.Components.Imaging
{
    /// <summary>
    /// Error and log messages of the imaging commands.
    /// </summary>
    internal static class Strings
    {
        internal const string ID_19064_No_license_available_to_create_UAV_orthophotos = "No license available to create UAV orthophotos.";
        internal const string ID_19231_Failed_to_display_the_folder_containing_the_job_assets = "Failed to display the folder containing the job assets.";
    }
}
