using NLog;
using System;
using System.IO;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Copies a generated HTML report to its archive path and returns null instead of throwing when
    /// the copy fails.
    /// </summary>
    public class HtmlReportArchiver : ReportArchiverBase
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        public HtmlReportArchiver(Uri archiveUri, string templateName) : base(archiveUri, templateName)
        {
        }

        /// <summary>
        /// Archives the specified sprout report and save it to the in the <see cref="HtmlReportArchiver.ArchiveUri" /> property
        /// defined location.
        /// </summary>
        /// <param name="reportUri">
        /// The source <see cref="T:System.Uri">URL</see> from where the generated report can be found.
        /// </param>
        /// <returns>
        /// A <see cref="T:Alrinor.Sprout.Reporting.ReportResult">report result</see> which contains
        /// the information where the archived sprout report is stored.
        /// </returns>
        public override ReportResult Archive(Uri reportUri)
        {
            try
            {
                // Overwrite is on, so archiving again to the same path replaces the earlier copy.
                File.Copy(reportUri.LocalPath, ArchiveUri.LocalPath, overwrite: true);
                return new ReportResult(new FileInfo(ArchiveUri.LocalPath), TemplateName) { Name = Path.GetFileName(ArchiveUri.LocalPath) };
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Warn(Resources.ArchiveHtmlAccessViolation, reportUri.LocalPath, ex.Message);
            }
            catch (ArgumentException ax)
            {
                // ArgumentException also covers ArgumentNullException, so both are logged with
                // this one message.
                Logger.Warn(Resources.ArchiveHtmlPathNullOrEmpty, reportUri.LocalPath, ax.Message);
            }
            catch (PathTooLongException x)
            {
                Logger.Warn(Resources.ArchiveHtmlPathTooLong, reportUri.LocalPath, x.Message);
            }
            catch (DirectoryNotFoundException d)
            {
                // The more specific IO exceptions must stay ahead of IOException; putting it first
                // would make these handlers unreachable and fail to compile.
                Logger.Warn(Resources.ArchiveHtmlDirectoryNotFound, reportUri.LocalPath, d.Message);
            }
            catch (FileNotFoundException b)
            {
                Logger.Warn(Resources.ArchiveHtmlFileNotFound, reportUri.LocalPath, b.Message);
            }
            catch (IOException ix)
            {
                Logger.Warn(Resources.ArchiveHtmlIOException, reportUri.LocalPath, ix.Message);
            }
            catch (NotSupportedException nx)
            {
                Logger.Warn(Resources.ArchiveHtmlFormatNotSupported, reportUri.LocalPath, nx.Message);
            }

            // Reached only after a caught failure; any other exception type still propagates to
            // the caller.
            return null;
        }
    }
}
