namespace Alrinor.Sprout.Windows.Components.Gnss
{
    using System;
    using System.Linq;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;

    using NLog;

    /// <summary>
    /// The assembly's shared state and the registrations its Initialize runs.
    /// </summary>
    public abstract partial class Assembly
    {
        static Assembly()
        {
            Logger = LogManager.GetCurrentClassLogger();

            // The EllipseNEO exporter is the data export registered under that name (its plug-in may be absent: then null).
            EllipseNeoExporter = new Lazy<IDataExport>(() => ServiceProvider.Current.GetExports<IDataExport>().Select(export => export.Value).FirstOrDefault(export => export?.Name == "EllipseNeo"));
            GNSSChartManagerViewModel = new Lazy<GNSSChartManagerViewModel>(() => new GNSSChartManagerViewModel());
            TimeSeriesPointChartManagerViewModel = new Lazy<TimeSeriesPointChartManagerViewModel>(() => new TimeSeriesPointChartManagerViewModel());
        }

        /// <summary>
        /// Makes the views and view models findable, registers the GNSS commands and exports the timeline governor.
        /// </summary>
        private static void RegisterContent()
        {
            RegisterViewModels();
            RegisterCommands();
            RegisterGovernor();
        }
    }
}
