using System;
using Alrinor.Sprout.Workspace.Session;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Exporter Dictionary for Windows platform
    /// </summary>
    internal class ExporterDictionary
    {
        private static readonly Lazy<ExporterDictionary> InstanceField = new Lazy<ExporterDictionary>(() => new ExporterDictionary(), LazyThreadSafetyMode.PublicationOnly);

        private readonly List<IDataExport> exports;

        /// <summary>
        /// Prevents a default instance of the <see cref="ExporterDictionary" /> class from being created.
        /// </summary>
        /// <exception cref="Alrinor.Sprout.Workspace.Session.ActiveSessionRequiredException">If there is no active session</exception>
        private ExporterDictionary()
        {
            // Runs on first access to Instance; if this throws, Lazy in PublicationOnly mode does not cache
            // the exception, so a later access retries construction, for example after a session starts.
            if (SessionManager.Instance.ActiveSession == null)
                throw new ActiveSessionRequiredException();

            // Sorted before filtering; ordering stays stable among equal OrderIndex values.
            IEnumerable<IDataExport> source = ServiceProvider.Current.GetExports<IDataExport>().Select(e => e.Value).OrderBy(l => l.OrderIndex);

            // Drops exporters whose name is null, empty or whitespace only.
            Func<IDataExport, bool> func = e => !string.IsNullOrWhiteSpace(e.Name);
            this.exports = source.Where<IDataExport>(func).ToList<IDataExport>();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ExporterDictionary Instance => InstanceField.Value;

        /// <summary>
        /// Gets the exports.
        /// </summary>
        /// <value>The exports.</value>
        public IEnumerable<IDataExport> Exports
        {
            get { return this.exports; }
        }
    }
}
