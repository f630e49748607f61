namespace Alrinor.Sprout.Windows.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using Caliburn.Micro;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Reporting;

    /// <summary>
    /// The report's writer and printer. Part 081 generates a report through ReportDirectory into a stream
    /// (ReportDescription has no writer or printer of its own); here the report is written to an HTML file.
    /// </summary>
    public sealed partial class ReportViewModel
    {
        private ReportWriter writer;

        private ReportWriter ReportWriter
        {
            get { return writer ?? (writer = new ReportWriter(reportDescription, dataContext)); }
        }

        private ReportWriter Printer
        {
            get { return ReportWriter; }
        }

        /// <summary>
        /// Makes this report the active one of its report manager (or activates it alone when it has none).
        /// </summary>
        public void Activate()
        {
            if (Parent is IConductor conductor)
                conductor.ActivateItem(this);
            else
                ((IActivate)this).Activate();
        }
    }

    /// <summary>
    /// Writes one report of 081's report directory over a data context as an HTML file, and prints it.
    /// </summary>
    internal sealed class ReportWriter
    {
        private readonly ReportDescription description;
        private readonly DataContext dataContext;

        public ReportWriter(ReportDescription description, DataContext dataContext)
        {
            this.description = description;
            this.dataContext = dataContext;
        }

        /// <summary>
        /// Generates the report into a new temp folder as "&lt;report name&gt;.html" and gives its location.
        /// </summary>
        public Uri Generate(string reportName, IDictionary<string, object> parameters)
        {
            var folder = Path.Combine(Path.GetTempPath(), "Sprout reports", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, reportName + ".html");
            Write(file, parameters);
            return new Uri(file);
        }

        /// <summary>
        /// Saves the report's HTML in <paramref name="fileName"/>; the browser's document is not needed, the report is written anew.
        /// </summary>
        public ReportResult Save(string fileName, string reportName, IDictionary<string, object> parameters, object document)
        {
            Write(fileName, parameters);
            return new ReportResult(new FileInfo(fileName), reportName) { DateTime = DateTime.Now };
        }

        /// <summary>
        /// Prints the HTML file through the shell's print verb.
        /// </summary>
        public void PrintUrl(Uri url, string header)
        {
            using (Process.Start(new ProcessStartInfo(url.LocalPath) { Verb = "print", UseShellExecute = true, CreateNoWindow = true }))
            {
            }
        }

        private void Write(string file, IDictionary<string, object> parameters)
        {
            using (var output = File.Create(file))
                ReportDirectory.Instance.GenerateReport(description, dataContext, output, parameters);
        }
    }

    internal static class EnumerableExtensions
    {
        /// <summary>True when <paramref name="items"/> holds exactly one item.</summary>
        public static bool IsSingle<T>(this IEnumerable<T> items)
        {
            using (var e = items.GetEnumerator())
                return e.MoveNext() && !e.MoveNext();
        }
    }
}

namespace Alrinor.Sprout.Windows.Reporting
{
    using Alrinor.Sprout.Data;

    /// <summary>
    /// Asks where to save the report's HTML, and saves it there.
    /// </summary>
    internal sealed class SaveViewModel
    {
        private readonly ReportViewModel report;

        public SaveViewModel(ReportViewModel report, DataContext dataContext)
        {
            this.report = report;
        }

        public void ShowView()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { FileName = report.Title + ".html", DefaultExt = ".html", Filter = "HTML (*.html;*.htm)|*.html;*.htm" };
            if (dialog.ShowDialog().GetValueOrDefault(false))
                report.Save(dialog.FileName);
        }
    }
}
