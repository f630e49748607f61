/*
 * PagerBase stores the report and page handler given to IPager.CreatePages, resets every
 * bookmark's page to 0 and then runs the subclass's CreatePages; its Add helpers forward document
 * and page start and end calls to the handler. PageCompositionBase wraps the processing report in
 * paging elements and, for each vertical page, calculates the vertical layout, then repeats
 * horizontal calculation and output until the horizontal page count, derived from the report's
 * right edge and the column width, is used up. Each horizontal page fills one column of a physical
 * page: a page is started at column 0 and sent with its header, footer, watermarks and collected
 * elements when the last column is filled or the last page to output is reached. The body bounds,
 * current page area, column and horizontal indices and the page counters in ContextSettings are
 * shared state across these calls, and StartPage and EndPage limit which pages reach the handler.
 */
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using System.Diagnostics;
using System.Threading;
using Telerik.Reporting.Processing.Data;
using Telerik.Reporting.Paging;

namespace Telerik.Reporting.Paging
{
    internal abstract class PagerBase : IPager, IDisposable
    {
        /// <summary>
        /// Set only by IPager.CreatePages, so Report and Handler are null before that call; Dispose
        /// clears the report.
        /// </summary>
        private Processing.Report report;
        private IPageHandler handler;

        /// <summary>
        /// Returns the context settings.
        /// </summary>
        public ContextSettings Context { get; protected set; }

        protected Processing.Report Report
        {
            get
            {
                return this.report;
            }
        }
        protected IPageHandler Handler
        {
            get
            {
                return this.handler;
            }
        }

        void IPager.CreatePages(IPageHandler handler, Processing.Report report)
        {
            this.report = report;

            this.handler = handler;

            // Every bookmark page is set to 0 before paging, so only page numbers assigned during
            // this pass remain.
            ResetBookmarkPages(report);
            this.CreatePages();
        }

        static void ResetBookmarkPages(ProcessingElement element)
        {
            if (element.BookmarkNode != null)
            {
                element.BookmarkNode.Page = 0;
            }

            // Recursion on each returned child reaches the rest of the tree below it.
            foreach (var child in ElementTreeHelper.GetFirstDescendantsOfType<ProcessingElement>(element))
            {
                ResetBookmarkPages(child);
            }
        }

        protected abstract void CreatePages();

        protected void AddStartDocument(bool output)
        {
            this.handler.StartDocument(output);
        }
        protected void AddEndDocument(bool output)
        {
            this.handler.EndDocument(output);
        }
        protected virtual void AddStartPage(PageSettings settings)
        {
            this.handler.StartPage(settings);
           
        }
        protected void AddEndPage()
        {
            this.handler.EndPage();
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
                this.report = null;
            }
        }
    }

    internal abstract class PageCompositionBase : PagerBase, IComposition
    {
        public const string StartPage = "StartPage";
        public const string EndPage = "EndPage";

        /// <summary>
        /// The column index starts at int.MaxValue so ColumnsFinished is true on the first
        /// NextUsableArea, which resets the column to 0 and prepares page 1.
        /// </summary>
        private PageArea currentPageArea = PageArea.Body;
        private int currentColumnIndex = int.MaxValue;

        /// <summary>
        /// Incremented in PrepareNewPage, so it is 1 on the first physical page.
        /// </summary>
        private int pageNumber = 0;

        /// <summary>
        /// Lazily computed cache; Empty means it must be recalculated, and it is reset whenever
        /// CurrentPageArea is set.
        /// </summary>
        private Processing.Common.PointRF physicalPageOffset = Processing.Common.PointRF.Empty;

        private readonly Processing.IMeasureContext measureContext;
        private readonly Processing.EvaluateHeaderFooterExpressions evalHeaderFooterCallback;
        private Report pagingReport = null;
        private readonly IBehaviors pagingBehaviors;

        /// <summary>
        /// PageAreaBounds is a class, so this single object is reused for every page and aliased by
        /// currentBounds while the body is the current area; its Y moves down by its height on each
        /// vertical page, keeping body coordinates continuous across the report.
        /// </summary>
        private readonly PageAreaBounds body = new PageAreaBounds();

        private double pageHeaderHeight;
        private double pageFooterHeight;

        private PageElementManager pageElementManager;
        private IPageDataContextManager pageDataContextManager;

        private double PageHeaderHeight
        {
            get
            {
                return this.pageHeaderHeight;
            }
        }

        private double PageFooterHeight
        {
            get
            {
                return this.pageFooterHeight;
            }
        }

        private bool IsFirstPage
        {
            get
            {
                return this.pageNumber == 1;
            }
        }

        private bool IsLastVerticalPage
        {
            get
            {
                // Reads Done from the paging report, so it is valid only after CreatePages has set
                // pagingReport.
                return this.pagingReport.Done;
            }
        }

        IBehaviors IComposition.PagingBehaviors
        {
            get
            {
                return this.pagingBehaviors;
            }
        }

        public Processing.IMeasureContext MeasureContext
        {
            get
            {
                return this.measureContext;
            }
        }

        public double CurrentVertPosition { get; set; }
        
        public double CurrentTop
        {
            get
            {
                return currentBounds.Y;
            }
        }
        public double CurrentBottom
        {
            get
            {
                return currentBounds.Bottom;
            }
            // Keeps Top fixed and changes Height: with Top 10, setting 25 gives Height 15; in the
            // body area this also changes the shared body bounds.
            set
            {
                double height = value - this.currentBounds.Top;
                this.currentBounds.Height = height;
            }
        }
        public double CurrentLeft
        {
            get
            {
                return this.currentBounds.X;
            }
        }
        public double CurrentRight
        {
            get
            {
                return this.currentBounds.Right;
            }
        }

        public double CurrentWidth
        {
            get
            {
                return this.currentBounds.Width;
            }
        }

        private double CurrentHeight
        {
            get
            {
                return this.currentBounds.Height;
            }
        }

        private PageArea CurrentPageArea
        {
            get
            {
                return this.currentPageArea;
            }
            // Header and footer get new bounds at the origin with the client width and their own
            // height, while the body reuses the shared body object.
            set
            {
                this.currentPageArea = value;
                switch (this.currentPageArea)
                {
                    case PageArea.Header:
                        this.currentBounds = new PageAreaBounds(0, 0, this.Context.ClientWidth, this.pageHeaderHeight);
                        break;
                    case PageArea.Body:
                        this.currentBounds = this.body;
                        break;
                    case PageArea.Footer:
                        this.currentBounds = new PageAreaBounds(0, 0, this.Context.ClientWidth, this.pageFooterHeight);
                        break;
                }
                // The vertical position and the cached physical offset both depend on the current
                // area, so both are reset here.
                this.CurrentVertPosition = 0;

                ResetPhysicalPageOffset();
            }
        }

        public PointRF PhysicalPageOffset
        {
            get
            {
                if (this.physicalPageOffset.IsEmpty)
                {
                    this.physicalPageOffset = CalculatePhysicalPageOffset();
                }

                return this.physicalPageOffset;
            }
        }

        private bool IsLastHorizontalPage
        {
            get
            {
                // Example: with 3 horizontal pages, indexes 0 to 2 are used and index 2 is the
                // last.
                return this.horizontalPageIndex >= this.horizontalPageCount - 1;
            }
        }

        private bool ColumnsStarted
        {
            get
            {
                return this.currentColumnIndex == 0;
            }
        }

        private bool ColumnsFinished
        {
            get
            {
                // Example: with ColumnCount 2, columns are finished at index 1; with ColumnCount 1
                // every page is finished.
                return this.currentColumnIndex >= this.Context.ColumnCount - 1;
            }
        }

        private bool IsTheLastPageToOutput
        {
            get
            {
                // The page is last to output either when an EndPage limit is set, has been reached
                // and its last column is filled, or when no vertical or horizontal page follows.
                bool isTheLastPageToOutput = (this.Context.EndPage != 0 && this.Context.ProcessedPageCount == this.Context.EndPage && this.ColumnsFinished)
                    || (this.IsLastVerticalPage && this.IsLastHorizontalPage);
                return isTheLastPageToOutput;
            }
        }

        private void ResetPhysicalPageOffset()
        {
            this.physicalPageOffset = PointRF.Empty;
        }

        /// <summary>
        /// For the body, X moves left by one usable width per horizontal page and Y subtracts the
        /// body top, so the slice of body content shown on this page lands in the usable area;
        /// header and footer use the usable area's corner directly. Example: margin 1 with margins
        /// supported, column 0, width 6, horizontal index 2 gives X = 1 - 12 - 1 = -12, so body x
        /// 12 maps to 0.
        /// </summary>
        private PointRF CalculatePhysicalPageOffset()
        {
            RectangleRF calculated = this.CalculateUsableArea();

            PointRF result = new PointRF();
            PageArea pg = this.CurrentPageArea;
            switch (pg)
            {
                case PageArea.Body:
                    result.X = calculated.Left - horizontalPageIndex * calculated.Width;
                    result.Y = calculated.Top - this.CurrentTop;
                    break;
                default:
                    result.X = calculated.Left;
                    result.Y = calculated.Top;
                    break;
            }

            return new PointRF(result.X - this.marginLeftOffset, result.Y - this.marginTopOffset);
        }


        private readonly double marginLeftOffset;
        private readonly double marginTopOffset;
        private readonly bool hasValidPageHeaderFooter;

        private PageAreaBounds currentBounds;
        protected PageCompositionBase(Processing.EvaluateHeaderFooterExpressions evalHeaderFooterCallback, Processing.IMeasureContext measureContext, IBehaviors pagingBehaviors, IContextSettingsProvider contextSettingsProvider)
        {
            this.measureContext = measureContext;
            this.evalHeaderFooterCallback = evalHeaderFooterCallback;
            this.pagingBehaviors = pagingBehaviors;

            this.Context = new ContextSettings(contextSettingsProvider);

            // Margin offsets are subtracted from physical coordinates only when the context
            // supports margins; otherwise they are 0.
            if (this.Context.SupportsMargins)
            {
                this.marginLeftOffset = this.Context.MarginLeft;
                this.marginTopOffset = this.Context.MarginTop;
            }
            else
            {
                this.marginLeftOffset = this.marginTopOffset = 0;
            }

            // True when either the header or the footer height is above 0 after rounding; it gates
            // measuring, height collapsing and output of page sections.
            this.hasValidPageHeaderFooter = RoundedFloat.GreaterThan(this.Context.PageHeaderHeight, 0)
                || RoundedFloat.GreaterThan(this.Context.PageFooterHeight, 0);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.pagingReport = null;
              
            }
            base.Dispose(disposing);
        }

        protected override void AddStartPage(PageSettings settings)
        {
            // A new PageElementManager per physical page keeps collected elements per page, so
            // AddStartPage must come before any AddStartElementToPage.
            this.pageElementManager = new PageElementManager();
            base.AddStartPage(settings);
        }

        public void AddStartElementToPage(VisualElement element, ElementPageInfo pageInfo)
        {
            var processingElement = element as ProcessingElement;
            // Only processing elements feed the page data context manager; other visual elements
            // are only recorded for the page.
            if(processingElement!=null)
            {
                pageDataContextManager.CollectData(processingElement);
            }

            this.pageElementManager.StartElement(element, pageInfo);
        }
        public void AddEndElementToPage(VisualElement processingElement, ElementPageInfo pageInfo)
        {
            this.pageElementManager.EndElement(processingElement, pageInfo);
        }

        public void AddWatermarkToPage(Processing.Watermark watermark, WatermarkPageInfo pageInfo)
        {
            this.pageElementManager.AddWatermark(watermark, pageInfo);
        }

        public void AddElementsToPage()
        {
            // Switching back to the body also clears the cached offset before the collected
            // elements are flushed to the handler.
            this.CurrentPageArea = PageArea.Body;
            this.pageElementManager.AddToPage(this.Handler);
        }

        private bool ShouldOutputPage(int pageNumber)
        {
            // A limit of 0 means unbounded: StartPage 3 and EndPage 5 output pages 3 to 5, and
            // both 0 output every page.
            return (this.Context.StartPage == 0 || pageNumber >= this.Context.StartPage) &&
                    (this.Context.EndPage == 0 || pageNumber <= this.Context.EndPage);
        }

        private bool ShouldOutputCurrentPage()
        {
            return this.ShouldOutputPage(this.Context.ProcessedPageCount);
        }

        protected override void CreatePages()
        {
            // Created before any element is added so data can be collected; with no header/footer
            // callback an empty manager is used.
            pageDataContextManager = this.CreatePageContextManager();
            var vertSW = new Stopwatch();
            var horzSW = new Stopwatch();
            var addPageSW = new Stopwatch();

            // The paging element tree is disposed when paging ends; pagingReport refers to it only
            // for this run.
            using (var report = (Report)this.CreateElement(this.Report, null, new InitializationContext()))
            {
                pagingReport = report;

                this.AddStartDocument(this.Context.BOF);

                do
                {
                    // Moves the body bounds to the next vertical slice before the vertical
                    // calculation uses them.
                    this.NextVerticalPage();

                    using (new Processing.Timer(vertSW))
                    {
                        report.CalculateRootElement(Orientation.Vertical);
                    }
                    do
                    {
                        using (new Processing.Timer(horzSW))
                        {
                            this.pagingReport.CalculateRootElement(Orientation.Horizontal);
                        }
                        // The horizontal page count comes from the report's right edge after the
                        // horizontal calculation.
                        this.SetCalculatedWidth(this.pagingReport.Right);

                        using (new Processing.Timer(addPageSW))
                        {
                            this.OutputPage();
                        }

                    } while (this.NextHorizontalPage());

                } while (!this.IsLastVerticalPage);


                this.AddEndDocument(this.Context.EOF);
            }
        }

        private void OutputPage()
        {
            // Pages outside the output range are still laid out and counted but nothing is sent
            // for them.
            if (this.ShouldOutputCurrentPage())
            {
                // A physical page is started only at column 0; later columns add to the same page.
                if (this.ColumnsStarted)
                {
                    if(this.IsLastVerticalPage)
                    {
                        this.AdjustBodyForLastVerticalPage(pagingReport);
                    }
                    var report = this.Report;
                    PageSettings settings = new PageSettings
                    {
                        PageSize = this.CalcualtePageOutputSize(),
                        MarginLeft = (float)this.Context.MarginLeft,
                        MarginTop = (float)this.Context.MarginTop,
                        MarginRight = (float)this.Context.MarginRight,
                        MarginBottom = (float)this.Context.MarginBottom,
                        PageHeaderHeight = (float)this.PageHeaderHeight,
                        PageFooterHeight = (float)this.PageFooterHeight,
                        ColumnCount = this.Context.ColumnCount,
                        ColumnSpacing = (float)this.Context.ColumnSpacing,
                        PageNumber = this.Context.OutputPageCount,
                        BackgroundImage = report.PageSettings.BackgroundImage,
                        BackgroundColor = report.PageSettings.BackgroundColor,
                        BorderColor = report.PageSettings.BorderColor,
                        BorderWidth = report.PageSettings.BorderWidth,
                        BorderStyle = report.PageSettings.BorderStyle
                    };

                    this.AddStartPage(settings);
                }

                this.CollectElementsAndDataForPage();

                // Sending on the last page to output flushes a page whose columns are not all
                // filled.
                if (this.ColumnsFinished || this.IsTheLastPageToOutput)
                {
                    this.SendPhysicalPages();
                }
            }

        }

        private void CollectElementsAndDataForPage()
        {
            var usableRect = pagingReport.AbsoluteBounds;
            // The report's absolute bounds are passed as the clip, with zero offsets.
            pagingReport.AddToPageRecursive(usableRect, 0, 0, 0, 0, 0, 0);
        }

        protected virtual void AdjustBodyForLastVerticalPage(Report pagingReport)
        {}

        private System.Drawing.SizeF CalcualtePageOutputSize()
        {
            // Example: margins 0.5 and 0.5, header 1, body 8 and footer 1 give a page height of
            // 11; the width comes from the context.
            float height = (float)(this.Context.MarginTop + this.pageHeaderHeight + this.body.Height + this.pageFooterHeight + this.Context.MarginBottom);
            return new System.Drawing.SizeF((float)this.Context.PageWidth, height);
        }

        private void SetCalculatedWidth(double calculatedMaximum)
        {
            if (RoundedFloat.GreaterThan(calculatedMaximum, 0))
            {
                var columnWidth = Context.ColumnWidth;
                // A rounded-up division: 13 over a column width of 6 gives 2 + (int)(0.167 + 0.99)
                // = 3, while 12 gives 2 + (int)0.99 = 2; a remainder below about 1% of the column
                // width adds no page. A calculated maximum of 0 or less gives 1 page.
                horizontalPageCount = (int)(calculatedMaximum / columnWidth) + (int)(((calculatedMaximum % columnWidth) / columnWidth) + 0.99);
            }
            else
            {
                horizontalPageCount = 1;
            }
        }

        public RectangleRF RectangleToPhysicalPage(RectangleRF rect)
        {
            return new RectangleRF(this.PointToPhysicalPage(rect.Location), rect.Size);
        }

        public PointRF PointToPhysicalPage(PointRF pt)
        {
            // Reads the lazily computed offset, so the result depends on the current page area and
            // column.
            var physOffsetLocal = this.PhysicalPageOffset;
            return new PointRF(pt.X + physOffsetLocal.X, pt.Y + physOffsetLocal.Y);
        }

        private int horizontalPageIndex = 0;
        private int horizontalPageCount = 0;
 

        private void NextVerticalPage()
        {
            // Each vertical page starts at horizontal index 0 with one page until
            // SetCalculatedWidth sets the real count.
            this.horizontalPageIndex = 0;
            this.horizontalPageCount = 1;

            this.body.X = 0;
            // The body moves down by its previous height and back to the left edge.
            this.body.Y = this.body.Bottom;
            this.CurrentVertPosition = 0;

            this.NextUsableArea();
        }

        private bool NextHorizontalPage()
        {
            if (this.IsLastHorizontalPage)
            {
                return false;
            }

            this.horizontalPageIndex++;

            // The body slides right by one column width for the next horizontal slice.
            this.body.X = this.body.Right;

            this.NextUsableArea();
            

            return true;
        }

        private void NextUsableArea()
        {
            // When the last column is filled, a new physical page begins: counters advance, page
            // data is cleared, page sections are evaluated and measured and their heights fixed
            // before the body height below uses them.
            if (this.ColumnsFinished)
            {
                this.currentColumnIndex = 0;
                this.PrepareNewPage();
                this.pageDataContextManager.ClearData();
                this.ProcessPageSections();
                this.CollapsePageSections();

                // OutputPageCount counts only pages inside the output range and becomes the
                // PageNumber in PageSettings.
                if (this.ShouldOutputCurrentPage())
                {
                    this.Context.OutputPageCount++;
                }
            }
            else
            {
                this.currentColumnIndex++;
            }

            this.body.Width = this.Context.ColumnWidth;
            // Example: client height 10, header 1 and footer 0.5 give a body height of 8.5.
            this.body.Height = this.Context.ClientHeight - (this.pageHeaderHeight + this.pageFooterHeight);

            this.CurrentPageArea = PageArea.Body;
        }



        private RectangleRF CalculateUsableArea()
        {
            RectangleRF result;

            switch (this.CurrentPageArea)
            {
                case PageArea.Header:
                    result = new RectangleRF(
                        this.Context.MarginLeft,
                        this.Context.MarginTop,
                        this.CurrentWidth,
                        this.CurrentHeight);
                    break;
                case PageArea.Body:
                default:
                    var columnWidth = this.Context.ColumnWidth;
                    // Example: margin 1, column width 3, spacing 0.5 and column 2 give a left of 1
                    // + 3.5 × 2 = 8.
                    var defaultLeft = this.Context.MarginLeft + (columnWidth + this.Context.ColumnSpacing) * this.currentColumnIndex;
                    var defaultTop = this.Context.MarginTop + this.PageHeaderHeight;

                    result = new RectangleRF(
                        defaultLeft,
                        defaultTop,
                        this.CurrentWidth,
                        this.CurrentHeight);
                    break;
                case PageArea.Footer:
                    result = new RectangleRF(
                        this.Context.MarginLeft,
                        this.Context.MarginTop + this.pageHeaderHeight + this.body.Height,
                        this.CurrentWidth,
                        this.CurrentHeight);
                    break;
            }

            return result;
        }

        private void PrepareNewPage()
        {
            this.pageNumber++;
            this.Context.RenderPageNumber++;
            this.Context.ProcessedPageCount++;
        }

    
        void SendPhysicalPages()
        {
            // Sections are evaluated again at send time, when IsLastVerticalPage reflects the
            // finished layout, so the page count passed to the callback can differ from the one at
            // page start.
            this.ProcessPageSections();

            // Page sections are written first, then watermarks, then the collected body elements,
            // and the page is closed last.
            this.OutputPageSections();
            this.AddWatermarksToPage();
            this.AddElementsToPage();
            this.AddEndPage();
        }

        protected virtual void AddWatermarksToPage()
        {
            foreach (var watermark in this.pagingReport.Watermarks)
            {
                if (ShouldRenderWatermark(watermark))
                    watermark.AddToPage();
            }
        }

        bool ShouldRenderWatermark(Watermark watermark)
        {
            // The first page uses PrintOnFirstPage even when it is also the last; any other page
            // needs PrintOnLastPage only when it is the last vertical page.
            if (this.IsFirstPage)
            {
                return watermark.PrintOnFirstPage;
            }

            return !this.IsLastVerticalPage || watermark.PrintOnLastPage;
        }

        private void OutputPageSections()
        {
            // Sections are skipped when only counting pages or when neither header nor footer has
            // height.
            if (this.hasValidPageHeaderFooter && !this.Context.CountOnly)
            {
                if (this.ShouldRenderPageSection(this.Report.PageHeader, true))
                {
                    using (var pageHeaderElement = this.CreateElement(this.Report.PageHeader, null, new InitializationContext()))
                    {
                        this.WritePageSection(PageArea.Header, pageHeaderElement);
                    }
                }

                if (this.ShouldRenderPageSection(this.Report.PageFooter, false))
                {
                    using (var pageFooterElement = this.CreateElement(this.Report.PageFooter, null, new InitializationContext()))
                        this.WritePageSection(PageArea.Footer, pageFooterElement);
                }
            }
        }

        private bool ShouldRenderPageSection(Processing.PageSection pageSection, bool isHeaderSection)
        {
            if (pageSection != null)
            {
                if (!pageSection.Visible)
                    return false;
                
                return ShouldRenderPageSection(this.pageNumber, GetCalculationPageCount(), pageSection.PrintOnFirstPage, pageSection.PrintOnLastPage, isHeaderSection);
            }

            return false;
        }

        private int GetCalculationPageCount()
        {
            // A RenderPageCount of 0 means the total is unknown, so it is estimated: page 3 with
            // more pages to come gives 4, so page 3 is not treated as the last.
            int pageCount = this.Context.RenderPageCount;
            if (pageCount == 0)
            {
                pageCount = this.pageNumber;
                if (!this.IsLastVerticalPage)
                {
                    pageCount++;
                }
            }

            return pageCount;
        }

        /// <summary>
        /// Example: for a one-page report the header follows printOnFirstPage and the footer
        /// printOnLastPage; in a longer report page 1 follows printOnFirstPage, the last page
        /// printOnLastPage, and others always print. A page count of 0 or less prints nothing.
        /// </summary>
        internal static bool ShouldRenderPageSection(int pageNumber, int pageCount, bool printOnFirstPage, bool printOnLastPage, bool isHeaderSection)
        {
            if (pageCount > 0)
            {
                //page number for one page report
                if (pageNumber == 1)
                {
                    if (pageCount == 1)
                    {
                        return isHeaderSection ? printOnFirstPage : printOnLastPage;
                    }
                    else
                        return printOnFirstPage;
                }

                if (pageNumber == pageCount)
                {
                    return printOnLastPage;
                }

                return true;
            }

            return false;
        }

        
        private void ProcessPageSections()
        {
            if (this.evalHeaderFooterCallback != null)
            {
                // The callback receives the render page number and the computed page count before
                // the sections are measured.
                this.evalHeaderFooterCallback(this.Context.RenderPageNumber, this.GetCalculationPageCount(), this.Report);
            }
            
            if (this.hasValidPageHeaderFooter)
            {
                Processing.PageSection pageHeader = this.Report.PageHeader;
                if (pageHeader != null)
                {
                    Processing.LayoutElement.MeasureElement(pageHeader, this.measureContext);
                }

                Processing.PageSection pageFooter = this.Report.PageFooter;
                if (pageFooter != null)
                {
                    Processing.LayoutElement.MeasureElement(pageFooter, this.measureContext);
                }
            }

        }

        private void CollapsePageSections()
        {
            if (this.hasValidPageHeaderFooter)
            {
                if (this.Report.PageHeader != null)
                {
                    // Heights come from the context only for sections that exist; a missing
                    // section keeps its previous height, initially 0.
                    this.pageHeaderHeight = this.Context.PageHeaderHeight;
                }

                if (this.Report.PageFooter != null)
                {
                    this.pageFooterHeight = this.Context.PageFooterHeight;
                }
            }
        }

        private void WritePageSection(PageArea pageArea, PagingElementBase pageSection)
        {
            // Setting the area places the bounds at the header or footer and clears the offset
            // before the section is calculated vertically, then horizontally, and added with the
            // current area as its clip.
            this.CurrentPageArea = pageArea;
            ((PageSection)pageSection).CalculateRootElement(Orientation.Vertical);
            ((PageSection)pageSection).CalculateRootElement(Orientation.Horizontal);
            var currentArea = new RectangleRF(this.CurrentLeft, this.CurrentTop, this.CurrentWidth, this.CurrentHeight);
            pageSection.AddToPageRecursive(currentArea, 0, 0, 0, 0, 0, 0);
        }

        private IPageDataContextManager CreatePageContextManager()
        {
            if(this.evalHeaderFooterCallback == null)
            {
                // Without a header/footer callback no page data needs collecting, so an empty
                // manager is used.
                return new PageDataContextEmptyManager();
            }
            else
            {
                return new PageDataContextManager(this.Report);
            }
        }

        public override string ToString()
        {
            return String.Format("Current page Top={0} Bottom={1} Left={2} Right={3}", this.CurrentTop, this.CurrentBottom, this.CurrentLeft, this.CurrentRight);
        }

        /// <summary>
        /// Creates a paging element from the passed processing counterpart.
        /// </summary>
        /// <param name="source">Processing item.</param>
        /// <param name="parent">A parent paging item.</param>
        /// <returns>The created paging item.</returns>
        public PagingElementBase CreateElement(LayoutElement source, PagingElementBase parent, InitializationContext initContext)
        {
            var item = this.CreateElementCore(source, parent);
            if (item != null)
            {
                // Init runs only after construction, so each element is initialized with the given
                // context before it is returned.
                item.Init(initContext);
            }
            return item;
        }

        private PagingElementBase CreateElementCore(LayoutElement item, PagingElementBase parent)
        {
            // The first matching type wins, so the order of these checks decides the result if one
            // processing type derives from another.
            if (item is Processing.Report)
            {
                return new Report((Processing.Report)item, parent, this);
            }
            if (item is Processing.Group)
            {
                return new Group((ProcessingElement)item, parent, this);
            }
            
            if (item is Processing.PageSection)
            {
                return new PageSection((Processing.PageSection)item, parent, this);
            }

            if (item is Processing.GroupSection)
            {
                return new GroupSection((Processing.GroupSection)item, parent, this);
            }

            if (item is Processing.DetailSection)
            {
                return new DetailSection((Processing.DetailSection)item, parent, this);
            }

            if (item is Processing.ReportSection)
            {
                return new ReportSection((Processing.ReportSection)item, parent, this);
            }

            if (item is Processing.SubReport)
            {
                return new SubReport((ProcessingElement)item, parent, this);
            }
            
            if (item is Processing.HtmlTextBox)
            {
                return new HtmlTextBox((Processing.ReportItemBase)item, parent, this);
            }

            if (item is Processing.HtmlElement)
            {
                var htmlElement = (Processing.HtmlElement)item;
                // Block-display HTML elements become HtmlLine items; all other displays become
                // HtmlElement items.
                if(Processing.Common.Display.Block==htmlElement.Display)
                {
                    return new HtmlLine((Processing.HtmlElement)item, parent, this);
                }

                return new HtmlElement(htmlElement, parent, this);
            }
            
            if (item is Processing.TextBox)
            {
                return new TextBox((Processing.TextBox)item, parent, this);
            }

            if (item is Processing.PictureBox)
            {
                return new PictureBox((ProcessingElement)item, parent, this);
            }
            
            if (item is Processing.Panel)
            {
                return new Panel((Processing.Panel)item, parent, this);
            }

            if (item is Processing.Shape)
            {
                // Shapes and barcodes need no special paging and use the plain ReportItem.
                return new ReportItem((ProcessingElement)item, parent, this);
            }

            if (item is Processing.Barcode)
            {
                return new ReportItem((ProcessingElement)item, parent, this);
            }

            if (item is Processing.CheckBox)
            {
                return new CheckBox((Processing.CheckBox)item, parent, this);
            }

            if (item is Processing.Chart)
            {
                return new Chart((ProcessingElement)item, parent, this);
            }

            if (item is Processing.TextLine)
            {
                return new TextLine((Processing.TextLine)item, parent, this);
            }

            if (item is Processing.Table)
            {
                return new Table((ProcessingElement)item, parent, this);
            }

            // Any other type, and a null item, which matches none of the checks above, ends here.
            throw new ArgumentException("Not supported processing item: " + item);
        }
    }
}
