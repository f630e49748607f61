using System;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Specifies the object which will be called back to archive a certain
    /// Report Category.
    /// </summary>
    public interface IReportArchiver
    {
        /// <summary>
        /// Gets the template name to use for the given archive.
        /// </summary>
        string TemplateName { get; }

        /// <summary>
        /// Gets the target archive URI for the archive process.
        /// </summary>
        Uri ArchiveUri { get; }

        /// <summary>
        /// Archives the object identified with the <paramref name="reportUri"/>.
        /// It does not return until the process has been completed or has failed.
        /// </summary>
        /// <param name="reportUri">The URI of the world, data file or file
        /// to archive.</param>
        /// <returns>The report results.</returns>
        ReportResult Archive(Uri reportUri);
    }
}
