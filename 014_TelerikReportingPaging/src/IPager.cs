/*
 * A disposable pager that exposes its context settings and turns a processed report into pages
 * sent to a page handler.
 */
using System;

using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Paging
{
    interface IPager : IDisposable
    {
        ContextSettings Context
        {
            get;            
        }

        void CreatePages(IPageHandler handler, Processing.Report report);
    }
}
