using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Operations.Contracts;
using NLog;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Archive report base.
    /// </summary>
    public abstract class ReportArchiverBase : IReportArchiver
    {
        /// <summary>
        /// Archive report file.
        /// </summary>
        /// <param name="reportUri"></param>
        /// <returns></returns>
        public abstract ReportResult Archive(Uri reportUri);

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportArchiverBase"/> class.
        /// </summary>
        /// <param name="archiveUri">The archive URI.</param>
        /// <param name="templateName"></param>
        protected ReportArchiverBase(Uri archiveUri, string templateName)
        {
            ArchiveUri = archiveUri;
            TemplateName = templateName;
        }

        /// <summary>
        /// Gets the template name.
        /// </summary>
        public string TemplateName { get; private set; }

        /// <summary>
        /// Gets the archive URI to which the report should be copied.
        /// </summary>
        /// <value>
        /// The URI to which the report should be copied.
        /// </value>
        public Uri ArchiveUri { get; private set; }
    }

    /// <summary>
    /// An abstract factory and reporting archiver summary class.
    /// </summary>
    /// <remarks>Use this class to create a new instance of an <see cref="IReportArchiver"/>
    /// implementation, which is the object that is able to copy and archive reports into a new location based
    /// upon the conveniently unique <see cref="Uri"/> that represents the local path to the report file.</remarks>
    public abstract class ReportArchiverFactory
    {
        /// <summary>
        /// Gets or sets the default archiver type.
        /// </summary>
        public static Type DefaultArchiverType { get; set; }

        /// <summary>
        /// Initializes the <see cref="ReportArchiverFactory"/> class.
        /// </summary>
        static ReportArchiverFactory()
        {
            // Callers may replace this before creating archivers; the factory reads it on every
            // call.
            DefaultArchiverType = typeof(HtmlReportArchiver);
        }

        /// <summary>
        /// Creates a new instance of <see cref="IReportArchiver"/> given the specified URI to which the report should be archived
        /// and the name of the template associated with the report.
        /// </summary>
        /// <param name="archiveUri">The archive URI.</param>
        /// <param name="templateName"></param>
        /// <returns>
        /// A <see cref="IReportArchiver"/> to copy the report into a new location, or <see langword="null" />
        /// when the archive URI has no local path.
        /// </returns>
        public static IReportArchiver CreateReportArchiver(Uri archiveUri, string templateName)
        {
            // A URI whose local path is empty yields no archiver, so callers must handle a null
            // result.
            string archiverExtension = archiveUri.LocalPath;
            if (string.IsNullOrEmpty(archiverExtension))
                return null;

            // A target with no extension falls through to the default archiver rather than
            // failing.
            string targetExtension = Path.GetExtension(archiverExtension);
            if (string.IsNullOrEmpty(targetExtension))
                return CreateDefaultArchiver(archiveUri, templateName);

            // Matching is case-insensitive on the extension only, so "Report.PDF" is converted,
            // while ".html" is not matched here and goes to the default archiver.
            string filter = targetExtension.ToLower();
            if (filter == ".pdf")
                return new PdfReportArchiver(archiveUri, templateName);

            if (filter == ".htm")
                return new HtmlReportArchiver(archiveUri, templateName);

            return CreateDefaultArchiver(archiveUri, templateName);
        }

        /// <summary>
        /// Creates the default archiver.
        /// </summary>
        /// <param name="archiveUri">The archive URI.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>The Report archiver created</returns>
        private static IReportArchiver CreateDefaultArchiver(object archiveUri, object templateName)
        {
            // The default type must expose a constructor taking the URI and template name in that
            // order, or the activator throws; a null default type makes the factory return null.
            return DefaultArchiverType != null ? (IReportArchiver)Activator.CreateInstance(DefaultArchiverType, archiveUri, templateName) : null;
        }
    }

    /// <summary>
    /// Represents a pdf report archiver.
    /// </summary>
    public class PdfReportArchiver : ReportArchiverBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfReportArchiver"/> class.
        /// </summary>
        /// <param name="archiveUri">The archive URI.</param>
        /// <param name="templateName"></param>
        public PdfReportArchiver(Uri archiveUri, String templateName)
            : base(archiveUri, templateName)
        {
        }

        /// <summary>
        /// Archives the report by converting the report file and copying the result to the archive location.
        /// </summary>
        /// <param name="reportUri">The report URI.</param>
        /// <returns>
        ///   The <see cref="ReportResult"/> describing the archived report, or <see langword="null"/> if the operation failed.
        /// </returns>
        public override ReportResult Archive(Uri reportUri)
        {
            string installationDirectory = GetInstallationDirectory();
            // The temporary file exists before the converter runs, so an empty file afterwards
            // means conversion produced nothing.
            string tempPath = Path.GetTempFileName();

            Process process = new Process();
            process.StartInfo = new ProcessStartInfo();
            process.StartInfo.FileName = Path.Combine(installationDirectory, "Converter.exe");
            process.StartInfo.Arguments = string.Format(Properties.Resources.ReportArchiver_ConversionArguments, reportUri.LocalPath, tempPath);
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            try
            {
                process.Start();

                // The result describes the archive location, not the temporary file, so it stays
                // valid after cleanup.
                var result = new ReportResult(new FileInfo(this.ArchiveUri.LocalPath), TemplateName);
                result.Name = Path.GetFileName(this.ArchiveUri.LocalPath);

                // Waiting is required before the size check, otherwise the copy could read a
                // half-written file.
                process.WaitForExit();

                // When the converter writes nothing, the archive target is left untouched and no
                // result is returned.
                if (new FileInfo(tempPath).Length > 0)
                {
                    // An existing archive file is overwritten.
                    File.Copy(tempPath, this.ArchiveUri.LocalPath, true);
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {

                // Any failure, including a missing converter executable, is logged and reported as
                // a null result instead of propagating.
                Logger.Info(ex, "An error occurred while archiving a report.");
                return null;
            }
            finally
            {
                // Runs on success and failure alike, so the temporary file never outlives the
                // call.
                File.Delete(tempPath);
            }
        }

        private string GetInstallationDirectory()
        {
            // The escaped code base is used so that paths with spaces or special characters
            // resolve to the real installation folder.
            return new FileInfo(new Uri(System.Reflection.Assembly.GetExecutingAssembly().EscapedCodeBase).LocalPath).DirectoryName;
        }
    }
}
