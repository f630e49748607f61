/*
 * Drives one render of a processed report. It measures the report into a fresh measure context and
 * asks the subclass for a pager built with that context. The pager then gets either a counting
 * handler or a writing handler, depending on whether its context asks for counts only. The measure
 * context is kept in a field so it outlives the render and is released when the extension is
 * disposed. Any failure is traced and rethrown.
 */
using System;
using System.Collections;
using Telerik.Reporting.Interfaces;
using Telerik.Reporting.Interfaces.Attributes;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Writing;

namespace Telerik.Reporting.BaseRendering
{
    /// <summary>
    /// Declares the StartPage and EndPage integer parameters, both defaulting to 0; the constants
    /// below hold the same names.
    /// </summary>
    [ExtensionParameter("EndPage", typeof (int), 0)]
    [ExtensionParameter("StartPage", typeof (int), 0)]
    internal abstract class RenderingExtensionBase : IRenderingExtension
    {
        #region parameters
        public const string StartPage = "StartPage";
        public const string EndPage = "EndPage";
        #endregion

        private IMeasureContext measureContext;

        protected abstract IWriter CreateWriter(IDictionary renderingContext, IDictionary deviceInfo, CreateStream createStreamCallback, Drawing.PageSettings pageSettings);

        protected abstract IPager CreatePager(Processing.Report report, IDictionary renderingContext, IDictionary deviceInfo, EvaluateHeaderFooterExpressions evalHeaderFooterCallback, IMeasureContext measureContext);

        void IExtension.Initialize(Hashtable deviceInfo)
        {
        }

        private void MeasureReport(Processing.Report report)
        {
            this.measureContext = new MeasureContext();
            MeasureReportCore(report, this.measureContext);
        }

        /// <summary>
        /// Override point for measuring; the default lays out the report through LayoutElement.
        /// </summary>
        protected virtual void MeasureReportCore(Processing.Report report, IMeasureContext measureContext)
        {
            LayoutElement.MeasureElement(report, measureContext);
        }

        public bool Render(Processing.Report report, Hashtable renderingContext, Hashtable deviceInfo, CreateStream createStreamCallback,
            EvaluateHeaderFooterExpressions evalHeaderFooterCallback)
        {
            try
            {
                this.MeasureReport(report);

                // The pager is disposed when this block ends, whether CreatePages returns or
                // throws.
                using (IPager pager = this.CreatePager(report, renderingContext, deviceInfo, evalHeaderFooterCallback, measureContext))
                {
                    ContextSettings pageContext = pager.Context;
                    IPageHandler pageHandler;

                    if (pageContext.CountOnly)
                    {
                        pageHandler = new CountOnlyPagesHandler(renderingContext, pageContext);
                    }
                    else
                    {
                        // The writer is created only when pages will actually be written, so
                        // count-only passes never call CreateWriter.
                        IWriter writer = CreateWriter(renderingContext, deviceInfo, createStreamCallback, report.PageSettings);
                        pageHandler = new PageHandler(renderingContext, pageContext, writer);
                    }

                    pager.CreatePages(pageHandler, report);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("An error has occurred while rendering the report: " + ex);
                throw;
            }

            return true;
        }

        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The using statement captures the current context before the field is cleared, so
                // that context is disposed and the field ends up null.
                using (this.measureContext)
                    this.measureContext = null;
            }
        }
    }
}
