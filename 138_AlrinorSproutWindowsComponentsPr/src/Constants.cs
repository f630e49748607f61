namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// The fixed names that this assembly's classes share (values are the names themselves, as in 097's Identifiers).
    /// </summary>
    internal static class Constants
    {
        public const string CrossSectionTemplateIcon16Key = "CrossSectionTemplateIcon16";

        public const string CrossSectionTemplateLayersIcon16Key = "CrossSectionTemplateLayersIcon16";

        public const string DefaultEditorKey = "DefaultEditor";

        public const string InfrastructureToolDockPaneKey = DockPaneKeys.InfrastructureManagerPaneKey;

        public const string EditInfrastructureCommand = ApplicationCommandKeys.EditInfrastructure;

        public const string TechnicalPointCreateNewNew = "TechnicalPointCreateNewNew";
    }
}
