namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard
{
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;

    /// <summary>
    /// Looks the validation messages of the wizard pages up in the part's texts by key.
    /// </summary>
    internal static class ValidationResourcesHelper
    {
        public static string GetString(string key) => Resources.ResourceManager.GetString(key, Resources.Culture);
    }
}
