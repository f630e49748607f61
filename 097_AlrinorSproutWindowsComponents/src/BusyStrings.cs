namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Texts of the busy indicator that this assembly's callers show; each is looked up under its name.
    /// </summary>
    internal static class BusyStrings
    {
        public static string Initializing => Properties.Resources.ResourceManager.GetString("Initializing", Properties.Resources.Culture);
    }
}
