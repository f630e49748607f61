/*
 * Tests that an edit made in the project property grid reaches the project's catalog. OnSta runs
 * the test on its own STA thread, inside a temporary workspace. The test sets IoC to hand out only
 * the event aggregator, registers the pane manager that has no UI, selects a stored point, changes
 * its role in the shown view model and applies the change. Because the history saves in the
 * background, the test then polls the catalog until the role reads Known or about ten seconds have
 * passed.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Caliburn.Micro;
using Xunit;
using Panes = Alrinor.Sprout.Windows.Components.Meshing.Tests.Panes;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tests
{
    public class PropertyGridTests
    {
        /// <summary>
        /// Selecting a technical point shows it in the project's property grid (its presenter boxes the point); a changed
        /// property, applied, is saved in the project through the presenter's modify operation.
        /// </summary>
        [WpfFact]
        public void SelectedPoint_EditApplied_IsSavedInTheProject()
        {
            OnSta(() =>
            {
                using (var workspace = new TempWorkspace())
                {
                    // As the program's bootstrapper (037) hands out the event aggregator.
                    IoC.GetInstance = (type, key) => type == typeof(IEventAggregator)
                        ? ServiceProvider.Current.GetExport<IEventAggregator>().Value
                        : throw new InvalidOperationException("No " + type.Name + " in this test.");
                    // The pane manager is registered before the grid is created.
                    ServiceProvider.Current.RegisterExport<Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager>(new Panes());
                    // This is the only technical point in the project, which is what Single relies
                    // on when the point is read back below.
                    var point = workspace.Point("P1", 100, 200, 10);
                    using (var grid = new ProjectPropertyGridViewModel(workspace.Document))
                    {
                        // Setting SelectedItem makes the grid build CurrentViewModel for the
                        // point.
                        grid.SelectedItem = new PropertyGridItem(point, null);

                        var shown = Assert.IsType<TechnicalPointViewModel>(grid.CurrentViewModel);
                        Assert.Same(point, shown.OriginalObject);
                        shown.PointRole = PointRole.Known;
                        grid.Apply(false, false);
                    }

                    // The history saves the point in the background.
                    PointRole saved = PointRole.Measured;
                    // At most 100 reads, 100 ms apart, or about ten seconds; the loop stops early
                    // once the saved role is Known. Starting saved at Measured makes the loop run
                    // at least once.
                    for (int i = 0; i < 100 && saved != PointRole.Known; i++)
                    {
                        Thread.Sleep(100);
                        using (var unit = workspace.Project.Catalog.BeginRead())
                        {
                            // Single fails unless the project holds exactly one technical point.
                            saved = unit.Get<TechnicalPoint>().Single().PointRole;
                        }
                    }

                    Assert.Equal(PointRole.Known, saved);
                }
            });
        }

        /// <summary>Runs <paramref name="body"/> on a single-threaded apartment, as WPF controls need.</summary>
        static void OnSta(Action body)
        {
            // Written by the thread's delegate and read only after Join, by which point the thread
            // has finished.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                // Rethrows on the calling thread and keeps the original stack trace, so xUnit
                // reports the real failure.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }
    }
}
