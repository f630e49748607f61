/*
 * Holds the string constants the assembly's classes share: menu item, command and icon names,
 * parameter names, the help browser's executable and error text, and a XAML template for property
 * grid definitions.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// The fixed names and texts that this assembly's classes share.
    /// </summary>
    internal static class Constants
    {
        public const string MenuItemShowAll = "MenuItemShowAll";
        public const string MenuItemHideAll = "MenuItemHideAll";
        public const string ExceptionNameCommand = "command";
        public const string ArgumentNameItem = "item";
        public const string DefaultImageKey = "DefaultImageKey";
        public const string XmlNs = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        public const string XmlNsDef = "clr-namespace:Telerik.Windows.Controls.Data.PropertyGrid;assembly=Telerik.Windows.Controls";
        /// <summary>
        /// Composite format string where {0} and {1} take XmlNs and XmlNsDef and {2} and {3} the
        /// display and group names; those two values land inside quoted XML attributes.
        /// </summary>
        public const string PropertyDefinitionXaml = "<def:PropertyDefinition xmlns=\"{0}\" xmlns:def=\"{1}\" DisplayName=\"{2}\" GroupName=\"{3}\" />";
        public const string FeatureUsage = "FeatureUsage";
        public const string HelpBrowser = "HelpBrowser";
        public const string HelpBrowserExe = "hh.exe";
        public const string HelpBrowserOpenError = "The help browser could not be opened.";
        public const string TopicId = "TopicId";
        /// <summary>
        /// Bound to GlobalCatalogId.CoordinateSystems, so it always equals that catalog identifier.
        /// </summary>
        public const string GlobalGuid = GlobalCatalogId.CoordinateSystems;
        public const string UndeleteTechnicalPointCommand = "UndeleteTechnicalPoint";
        public const string RenameToolCommand = "RenameTool";
        public const string AlterTechnicalPointsToAutomaticCorrectionPositionCommand = "AlterTechnicalPointsToAutomaticCorrectionPosition";
        public const string AlterTechnicalPointsToAutomaticCorrectionHeightCommand = "AlterTechnicalPointsToAutomaticCorrectionHeight";
        public const string AlterTechnicalPointsToAutomaticCorrectionPositionAndHeightCommand = "AlterTechnicalPointsToAutomaticCorrectionPositionAndHeight";
        public const string AlterTechnicalPointsToUnfixedAutomaticCorrectionCommand = "AlterTechnicalPointsToUnfixedAutomaticCorrection";

        /// <summary>
        /// Image keys for the rename command's small and large icons.
        /// </summary>
        internal static class Icons
        {
            public const string RenameSmall = "RenameSmall";
            public const string RenameLarge = "RenameLarge";
        }
        /// <summary>
        /// The kinds of the archive entries that an export and a report leave in a project's history (094 ExportResult
        /// writes "Archive", 081 ReportResult its type's full name).
        /// </summary>
        internal static class AuditLogEntryKinds
        {
            public const string ProjectExport = "Archive";
            public const string ProjectReporting = "Alrinor.Sprout.Reporting.ReportResult";
        }
    }
}
