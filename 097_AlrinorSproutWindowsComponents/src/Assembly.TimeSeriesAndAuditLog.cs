/*
 * Handles assembly commands for time series points and audit log entries. CreateTimeSeriesPoint
 * groups the selected technical points by point id and picks one reference per group. It runs a
 * time series calculation for each group and submits all resulting operations through the catalog
 * history as one single or composite operation. On success, OnCreateTimeSeriesOperationSucceeded
 * collects the created results and opens the lowest-ordered time series report on the UI thread.
 * EditTimeSeriesPoint shows an edit dialog, and OpenAuditLogEntryFile starts the file recorded by
 * a report or export audit log entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using NLog;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Reporting;
using System.Collections.Concurrent;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Analysis;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;

namespace Alrinor.Sprout.Windows.Components
{
    public abstract partial class Assembly
    {
        private static void CreateTimeSeriesPoint(object obj)
        {
            // Any argument that is not TimeSeriesPointParameters, or one whose perspective cannot
            // be resolved, ends the command without doing anything.
            TimeSeriesPointParameters timeSeriesPointParameters = obj as TimeSeriesPointParameters;
            if (timeSeriesPointParameters == null)
            {
                return;
            }

            IPerspective perspective;
            if (!timeSeriesPointParameters.TryGetPerspective(out perspective))
            {
                return;
            }

            // Explicitly chosen references, keyed by their abstract point id, so each group can
            // look up its own reference; references whose GetObject yields null are skipped.
            Dictionary<string, ITechnicalPoint> dictionary = timeSeriesPointParameters.References.Select(o => o.GetObject()).WhereNotNull()
                .ToDictionaryDistinct(o => o.AbstractPoint.PointId);

            List<Operation> operations = new List<Operation>();

            // Groups the selected technical points by point id, and each group becomes at most one
            // result operation.
            IEnumerable<IGrouping<string, ITechnicalPoint>> technicalPointGroups = Model.MetadataProviderExtensions.ToEntitySet(timeSeriesPointParameters.TechnicalPoints
                                                    .Select(o => o.GetObject()).WhereNotNull())
                                                    .GroupBy(o => o.AbstractPoint.PointId);

            // One calculation instance serves every group here and every leftover reference in the
            // second loop.
            TimeSeriesCalculation timeSeriesCalculation = new TimeSeriesCalculation();

            foreach (IGrouping<string, ITechnicalPoint> technicalPointGroup in technicalPointGroups)
            {
                EntitySet<ITechnicalPoint> technicalPoints = Model.MetadataProviderExtensions.ToEntitySet(technicalPointGroup);

                ITechnicalPoint reference = null;
                if (dictionary.TryGetValue(technicalPointGroup.Key, out reference))
                {
                    // The explicit reference is taken out of its group so it is not also passed as
                    // one of the points measured against it.
                    technicalPoints.Remove(reference);
                }
                else
                {
                    // With no explicit reference, the highest role category wins, then the
                    // earliest DateTime, then the highest role; for two points of equal category
                    // the earlier one is chosen.
                    reference = technicalPoints.OrderByDescending(o => o.PointRole.Category()).ThenBy(o => o.DateTime).ThenByDescending(o => o.PointRole).FirstOrDefault();
                }

                if (reference == null)
                {
                    continue;
                }

                // A failed calculation returns null and is dropped, so one bad group does not stop
                // the others. A name that got its result here is not built again below.
                if (operations.AddIfNotNull(CreateTimeSeriesPointResultOperation(timeSeriesCalculation, perspective.TransformationSetProvider, reference, technicalPoints.OrderBy(o => o.DateTime))))
                {
                    // Dropping the id keeps the second loop from building a second result for this
                    // name.
                    dictionary.Remove(technicalPointGroup.Key);
                }
            }

            // Each explicit reference whose name got no result above builds its own result from
            // every technical point on its abstract point.
            foreach (ITechnicalPoint reference in dictionary.Values)
            {
                // The query cache supplies all technical points of the reference's abstract point,
                // not just the selected ones.
                EntitySet<ITechnicalPoint> technicalPoints = Model.MetadataProviderExtensions.ToEntitySet(perspective.QueryCache.AbstractPointToTechnicalPoints[reference.AbstractPoint]
                                                    .Cast<ITechnicalPoint>());
                technicalPoints.Remove(reference);

                operations.AddIfNotNull(CreateTimeSeriesPointResultOperation(timeSeriesCalculation, perspective.TransformationSetProvider, reference, technicalPoints.OrderBy(o => o.DateTime)));
            }

            // All collected operations go through the history together, and the success handler
            // receives whatever single or composite operation was built, along with the document
            // context.
            perspective.Catalog
                .History.Do(
                    Operation.Factory.NewSingleOrCompositeOperation(operations),
                    operation => OnCreateTimeSeriesOperationSucceeded(operation, timeSeriesPointParameters.DocumentContext),
                    OperationNotificationOptions.Always);
        }

        /// <summary>
        /// Returns null when TryCalculate fails, which callers use to skip the group. The points
        /// are sorted by DateTime and copied into a list before calculation, always in the local
        /// grid reference system.
        /// </summary>
        private static Operation CreateTimeSeriesPointResultOperation(ITimeSeriesCalculation timeSeriesCalculation, ITransformationSetProvider transformationSetProvider, ITechnicalPoint reference, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            ITimeSeriesPointResult timeSeriesPointResult;
            ITimeSeriesPointKernelResult timeSeriesPointKernelResult;
            return timeSeriesCalculation.TryCalculate(transformationSetProvider, reference, technicalPoints.OrderBy(o => o.DateTime).ToList(), CoordinateReferenceSystem.LocalGrid, out timeSeriesPointResult, out timeSeriesPointKernelResult)
                ? new CreateTimeSeriesPointResultOperation((TimeSeriesPointResult)timeSeriesPointResult, (TimeSeriesPointKernelResult)timeSeriesPointKernelResult)
                : null;
        }

        /// <summary>
        /// Edits the <see cref="TimeSeriesPoint"/> 
        /// </summary>
        /// <param name="obj">The <see cref="EditTimeSeriesPointParameters"/></param>
        private static void EditTimeSeriesPoint(object obj)
        {
            EditTimeSeriesPointParameters editTimeSeriesPointParameters = obj as EditTimeSeriesPointParameters;
            if (editTimeSeriesPointParameters == null)
            {
                return;
            }

            IPerspective perspective;
            // The dialog opens only when a perspective resolves; the view model receives the
            // parameters, not the perspective.
            if (editTimeSeriesPointParameters.TryGetPerspective(out perspective))
            {
                SproutWindowManager.Value.ShowRadWindow(new EditTimeSeriesViewModel(editTimeSeriesPointParameters), global::Alrinor.Sprout.ComponentModel.DialogStyle.Default, null, true);
            }
        }

        /// <summary>
        /// An operation succeeded event handler for the create time series operation.
        /// </summary>
        /// <param name="o">The operation which succeeded.</param>
        /// <param name="documentContext">The document context.</param>
        private static void OnCreateTimeSeriesOperationSucceeded(object o, object documentContext)
        {
            // Accepts either one create operation or a composite; inside a composite only the
            // create operations are read, and any without an entity context add nothing.
            List<ITimeSeriesPointResult> timeSeriesPointResults = new List<ITimeSeriesPointResult>();

            CreateTimeSeriesPointResultOperation createTimeSeriesPointResultOperation = o as CreateTimeSeriesPointResultOperation;
            if (createTimeSeriesPointResultOperation != null)
            {
                timeSeriesPointResults.AddIfNotNull(createTimeSeriesPointResultOperation.Context?.Entity as ITimeSeriesPointResult);
            }
            else
            {
                CompositeOperation compositeOperation = o as CompositeOperation;
                if (compositeOperation != null)
                {
                    foreach (CreateTimeSeriesPointResultOperation createTimeSeriesPointResultOperation2 in compositeOperation.Operations.OfType<CreateTimeSeriesPointResultOperation>())
                    {
                        timeSeriesPointResults.AddIfNotNull(createTimeSeriesPointResultOperation2.Context?.Entity as ITimeSeriesPointResult);
                    }
                }
            }

            // With no results there is nothing to report, so no report is looked up or opened.
            if (timeSeriesPointResults.Count == 0)
            {
                return;
            }

            List<ReportDescription> reportDescriptions;
            // A missing time series report category also ends the handler silently.
            if (!ReportDirectory.Instance.TryGetReportDescriptions(ReportCategories.TimeSeriesPointReport, out reportDescriptions))
            {
                return;
            }

            // The description with the lowest Order is used; if the list is empty, a null report
            // name is passed on.
            ReportDescription reportDescription = reportDescriptions.OrderBy(d => d.Order).FirstOrDefault();
            var commandParameters = CommandParametersFactory.NewTimeSeriesPointReportCommandParameters((IDocumentContext)documentContext, reportDescription?.Name, timeSeriesPointResults);

            // Opening the report is queued on the UI thread rather than run on the calling thread.
            Execute.BeginOnUIThread(() => OpenTimeSeriesPointResultReport(commandParameters));
        }

        /// <summary>
        /// Opens the <see cref="File"/> of an <see cref="IAuditLogEntry"/> .
        /// </summary>
        /// <param name="obj">The object holding an <see cref="IAuditLogEntry"/> of an export or a report and an existing file.</param>
        private static void OpenAuditLogEntryFile(object obj)
        {
            // The audit log entry is extracted from the argument; anything that yields no archive
            // entry is ignored.
            IArchiveAuditLogEntry archiveAuditLogEntry = obj.TryGetObject<IArchiveAuditLogEntry>();

            if (archiveAuditLogEntry == null)
            {
                return;
            }

            string path = null;

            // The kind is stored as text and compared exactly; the entry's stored result is read back.
            if (string.Equals(archiveAuditLogEntry.AuditLogEntryKind, Constants.AuditLogEntryKinds.ProjectReporting, StringComparison.Ordinal))
            {
                ReportResult reportResult = ReportResult.FromAuditLogEntry(archiveAuditLogEntry);
                // The file's full path is the stored folder joined with the stored file name.
                path = System.IO.Path.Combine(reportResult.Path, reportResult.FileName);
            }
            else if (string.Equals(archiveAuditLogEntry.AuditLogEntryKind, Constants.AuditLogEntryKinds.ProjectExport, StringComparison.Ordinal))
            {
                ExportResult exportResult = ExportResult.FromAuditLogEntry(archiveAuditLogEntry);
                path = System.IO.Path.Combine(exportResult.Path, exportResult.FileName);
            }

            if (path == null)
            {
                return;
            }

            // The combined path goes straight to Process.Start, which opens the file.
            Process.Start(path);
        }
    }
}
