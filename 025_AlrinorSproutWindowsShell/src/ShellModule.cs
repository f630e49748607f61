using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Shell;
using Components = Alrinor.Sprout.Windows.Components;

namespace Alrinor.Sprout.Windows.Shell
{
    /// <summary>
    /// The desktop program's main module: the domain start of <see cref="DomainModule"/>, then the registrations of every
    /// component part the shell composes.
    /// </summary>
    [SproutMainModule("Alrinor.Sprout.Windows.Shell")]
    public sealed class ShellModule : DomainModule
    {
        public override void Initialize()
        {
            base.Initialize();

            // The graphical view modes listen to the session opened above; the geometry editor registers its handlers there.
            ProjectGraphicalViewModeManager.Instance.Initialize();
            GeometryEditor.Instance.Initialize();
            LibraryConverter.Initialize();
            AlignmentConverter.Initialize();

            Components.Level.Assembly.Initialize();
            Components.Scanning.Assembly.Initialize();
            Components.Adjustment.Assembly.Initialize();
            Components.Cogo.Assembly.Initialize();
            Components.Gnss.Assembly.Initialize();
            Components.Wizards.Assembly.Initialize();
            Components.PropertyViewer.Assembly.Initialize();
            Components.Geospatial.Assembly.Initialize();
            Components.Imaging.Assembly.Initialize();
            Components.Data.Assembly.Initialize();
            Components.Tools.Assembly.Initialize();
            Components.Infrastructure.Assembly.Initialize();
            Components.Meshing.Assembly.Initialize();

            // 097 and 120 open report windows through this export; 144's manager has no module of its own.
            ServiceProvider.Current.RegisterExport<Components.Contracts.IReportingWindowManager>(new Reporting.ReportingWindowManager());
        }

        public override void Uninitialize()
        {
            Components.Meshing.Assembly.Uninitialize();
            Components.Infrastructure.Assembly.Uninitialize();
            Components.Tools.Assembly.Uninitialize();
            Components.Data.Assembly.Uninitialize();
            Components.Geospatial.Assembly.Uninitialize();
            Components.PropertyViewer.Assembly.Uninitialize();
            Components.Gnss.Assembly.Uninitialize();
            Components.Cogo.Assembly.Uninitialize();
            Components.Adjustment.Assembly.Uninitialize();
            Components.Scanning.Assembly.Uninitialize();
            Components.Level.Assembly.Uninitialize();

            AlignmentConverter.Uninitialize();
            LibraryConverter.Uninitialize();
            GeometryEditor.Instance.Uninitialize();

            base.Uninitialize();
        }
    }
}
