/*
 * Runs the report manager end to end. A report directory is started over a temp folder holding one
 * report package, and the project information report is opened for a temporary workspace's
 * project. Its rendered HTML is checked both in the file the report points to and in the copy
 * saved through the selected report view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Workspace.Session;
using Caliburn.Micro;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Reporting.Tests
{
    public class ReportManagerTests
    {
        /// <summary>
        /// Starts 081's report directory over a folder holding the project information report package (its template is
        /// the precompiled class, as the package is as old as the build), as the reporting tests do.
        /// </summary>
        private static ReportDirectory StartReports()
        {
            var folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            var reports = Path.Combine(folder, "reports");
            Directory.CreateDirectory(reports);
            var template = Path.Combine(reports, "ProjectInformation.cshtml");
            var metadata = Path.Combine(reports, "ProjectInformation.xml");
            File.WriteAllText(template, "<p>ProjectInformation</p>");
            File.WriteAllText(metadata,
                "<ReportMetadata xmlns=\"http://alrinor-geosystems.com/sprout/schema/reportmetadata-1.0\"><Name>ProjectInformation</Name>" +
                "<Category>ProjectInformation</Category><Priority>1</Priority><Parameters></Parameters></ReportMetadata>");
            var shipped = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The write times are set after the files are written, since writing gives them the
            // current time. Both files get the same fixed past time.
            File.SetLastWriteTimeUtc(template, shipped);
            File.SetLastWriteTimeUtc(metadata, shipped);

            // All reporting data paths point at the temp folder and the code base at the test
            // binaries' directory, and they are set before the directory is taken and initialized.
            ReportingConfiguration.UserDataPath = folder;
            ReportingConfiguration.SharedDataPath = folder;
            ReportingConfiguration.CodeBase = AppDomain.CurrentDomain.BaseDirectory;
            ReportingConfiguration.ReportsDirectory = "reports";
            var directory = ReportDirectory.Instance;
            directory.Initialize();
            // Reports may appear only after Initialize returns, so this waits up to 200 × 50 ms =
            // 10 s for the first one.
            for (var i = 0; i < 200 && !directory.Reports.Any(); i++)
                Thread.Sleep(50);
            // The extra half second, followed by RediscoverReports, gives discovery time to settle
            // and then reads the folder again before the directory is returned.
            Thread.Sleep(500);
            directory.RediscoverReports();
            return directory;
        }

        /// <summary>
        /// The report manager opens the project information report of the open project, and saves its HTML in a file.
        /// </summary>
        [WpfFact]
        public void OpensAReportOfTheProjectAndSavesItsHtml()
        {
            // The assert also yields the description used below, so the test stops here if no
            // ProjectInformation entry was found.
            Assert.True(StartReports().TryGetReportDescription("ProjectInformation", out var description));
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
            using (var workspace = new TempWorkspace())
            {
                // The application information's name and version, joined by a space, are what the
                // last assert finds in a table cell of the saved HTML.
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var manager = new ReportManagerViewModel();
                ((IActivate)manager).Activate();

                // The returned report must be the manager's selected one, and its rendered file,
                // found at ReportUri's local path, is read directly.
                var report = manager.OpenReport(description, context, new Dictionary<string, object>());
                report.Activate();

                Assert.Same(report, manager.SelectedReportViewModel);
                Assert.Contains("<td>Survey</td>", File.ReadAllText(report.ReportUri.LocalPath));
                // Saving happens inside the using block, while the workspace still exists. The
                // saved file lies outside the workspace and is read after it is disposed.
                manager.SelectedReportViewModel.Save(file);
            }

            var html = File.ReadAllText(file);
            Assert.Contains("<td>Survey</td>", html);
            Assert.Contains("<td>Sprout 1.0</td>", html);
            File.Delete(file);
        }
    }
}
