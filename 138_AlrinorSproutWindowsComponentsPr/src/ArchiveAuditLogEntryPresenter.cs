/*
 * Builds the property grid definitions for an archive audit log entry, filling the view model's
 * Result (and, for exports, InnerFileNames) along the way so the chosen definitions have data to
 * show. Export entries get the aggregated or the plain export layout, depending on whether the
 * export result carries aggregated results. Report entries get the report layout. Any other entry
 * kind, or a view model that is not an ArchiveAuditLogEntryViewModel, yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Reporting;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    #region ArchiveAuditLogEntryPresenter

    /// <summary>PropertyGrid presenter for an ArchiveAuditLogEntry</summary>
    internal class ArchiveAuditLogEntryPresenter : EntityPresenter<IArchiveAuditLogEntry>
    {
        /// ********************
        /// Public Constructors
        /// ********************
        #region Public Constructors

        /// <summary>Constructor</summary>
        /// <param name="propertyViewModel">Parent PropertyGridViewModel</param>
        public ArchiveAuditLogEntryPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        #endregion Public Constructors


        /// ****************
        /// Public Methods
        /// ****************
        #region Public Methods

        /// <summary>Provide the property definitions for viewing archive audit log entries</summary>
        /// <returns>Property definitions</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var viewModel = ViewModel;
            var result = new List<PropertyDefinition>();

            if (viewModel is ArchiveAuditLogEntryViewModel it) //add header
            {
                if (it.AuditLogEntryKind == AuditLogEntryMetadata.ArchiveAuditLogEntryKind.Export)
                {
                    var exportResult = ExportResult.FromAuditLogEntry(it);
                    // Result is assigned before the branch, so both export layouts see the same
                    // export result.
                    it.Result = exportResult;
                    if (exportResult.AggregatedExportResults != null)
                    {
                        // Null results and results with an empty file name are skipped. For
                        // example, three aggregated results where one has an empty FileName give
                        // two inner file names.
                        it.InnerFileNames = exportResult.AggregatedExportResults.Where(r => r != null && !string.IsNullOrEmpty(r.FileName)).Select(r => r.FileName).ToList();
                        result.AddRange(GetPropertyDefinitions("AuditLogEntryAggregatedExport"));
                    }
                    else
                    {
                        result.AddRange(GetPropertyDefinitions("AuditLogEntryExport"));
                    }
                }
                else if (it.AuditLogEntryKind == AuditLogEntryMetadata.ArchiveAuditLogEntryKind.Report)
                {
                    var reportResult = ReportResult.FromAuditLogEntry(it);
                    // If no report result is built or its template is not found in the report
                    // directory, the result is kept unchanged, possibly null, and is still
                    // assigned below.
                    if (reportResult != null && ReportDirectory.Instance.TryGetReportDescription(reportResult.Template, out ReportDescription reportDescription))
                    {
                        // The rebuilt result uses the description's DisplayName and copies Name
                        // and DateTime over, since the constructor does not take them.
                        reportResult = new ReportResult(reportResult.Path, reportResult.FileName, reportDescription.DisplayName)
                        {
                            Name = reportResult.Name,
                            DateTime = reportResult.DateTime
                        };
                    }

                    it.Result = reportResult;
                    result.AddRange(GetPropertyDefinitions("AuditLogEntryReport"));
                }
            }

            return result;
        }

        #endregion Public Methods
    }

    #endregion ArchiveAuditLogEntryPresenter
}
