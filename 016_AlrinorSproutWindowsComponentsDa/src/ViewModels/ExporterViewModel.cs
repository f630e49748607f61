/*
 * Wraps a data exporter for display, keeping a set of its file extensions and building a UI
 * automation id from the exporter's name or type.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data;
    // using Resources.Data;

    public sealed class ExporterViewModel
    {
        private readonly HashSet<string> extensions;
        private readonly string automationId;
        private readonly IDataExport exporter;

        public ExporterViewModel(IDataExport exporter)
        {
            if (exporter is null)
            {
                throw new ArgumentNullException(nameof(exporter));
            }

            this.exporter = exporter;

            // Flattens every supported file type's extensions into one set that ignores case, so
            // "CSV" and "csv" appear once.
            this.extensions = this.Exporter.SupportedFileTypes
                .SelectMany(f => f.Extensions)
                .ToHashSet(StringComparer.InvariantCultureIgnoreCase);

            // If the name holds '*' or a space, the id uses the exporter's full type name with
            // dots removed; otherwise it uses the trimmed name, e.g. "Csv" gives the prefix plus
            // "Csv".
            automationId = ((string)exporter.Name).IndexOf('*') > -1 || ((string)exporter.Name).IndexOf(' ') > -1
                ? $"{DataResources.Automation_ExporterSelection_}{exporter.GetType().FullName.Replace(".", string.Empty)}"
                : $"{DataResources.Automation_ExporterSelection_}{((string)exporter.Name).Trim().Replace(" ", string.Empty)}";
        }

        public string AutomationId => automationId;

        public string DisplayName => (string)Exporter.DisplayName;

        public IEnumerable<string> Extensions => extensions;

        public string Name => (string)Exporter.Name;

        internal IDataExport Exporter => exporter;

        /// <summary>
        /// False for null or empty input; otherwise asks each supported file type rather than the
        /// cached set.
        /// </summary>
        public bool ContainsExtension(string extension) => !string.IsNullOrEmpty(extension) && Exporter.SupportedFileTypes.Any(f => f.ContainsExtension(extension));
    }
}
