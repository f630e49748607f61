namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    /// <summary>
    /// Image keys of the traverse wizard's own icons.
    /// </summary>
    internal static class IconResources
    {
        /// <summary>The generic point icon (filter points).</summary>
        public const string TPS_FilterPoints_16x16 = "TPS_FilterPoints_16x16";
    }
}
