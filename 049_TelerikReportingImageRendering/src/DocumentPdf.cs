/*
 * Renders report pages into one PDF document. AddPage adds a page, sized by converting millimetres
 * to points, and gives it a fresh PdfGraphics. Shapes and charts are converted to PDF units before
 * the base class draws them. EndDocument adds outlines and link annotations, saves to a single
 * stream and disposes the document. The PdfDocument is taken from the rendering context if one is
 * already there; otherwise it is created, configured from device info and stored back, so a later
 * DocumentPdf on the same context keeps writing into it. PDF puts the origin at the bottom-left,
 * so vertical positions are flipped against the page height.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Telerik.Reporting.Barcodes;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Paging.PhysicalPageLayout;
using Telerik.Reporting.Pdf;
using Telerik.Reporting.Pdf.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Writing;
using Telerik.Reporting.Drawing.Shapes;
using PageSettings = Telerik.Reporting.Paging.PageSettings;

namespace Telerik.Reporting.ImageRendering
{
    class DocumentPdf : DocumentBase
    {
        /// <summary>
        /// 72 points per inch over 25.4 mm per inch gives about 2.835 points per millimetre, so 210
        /// mm becomes about 595.3 points.
        /// </summary>
        const float UnitsPerMm = 72f / 25.4f;

        PdfDocument pdfDocument;
        PdfGraphics pdfGraphics;
        PdfPageDictionary currentPage;

        internal DocumentPdf( PdfRenderingContext context, IMeasureContext measureContext )
            : base( context )
        {
            this.Canvas = new CanvasPdf(this, measureContext);
            this.pdfDocument = this.FindOrCreateDocument();
        }

        private PdfDocument FindOrCreateDocument()
        {
            PdfRenderingContext context = (PdfRenderingContext)this.Context;

            // Device info and the creator and producer strings carrying the report version are
            // applied only when the document is new.
            PdfDocument doc = context.Document as PdfDocument;
            if (doc == null)
            {
                string creator = string.Format("Telerik Reporting {0} ({1})", Report.VersionInfo.Version, "http://www.vendor.example/products/reporting.aspx");
                doc = new PdfDocument();
                doc.DocumentInformation.Creator = creator;
                doc.DocumentInformation.Producer = creator;

                context.InitPdfDocument(doc);
                this.Context.Document = doc;
            }

            return doc;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only drops the reference; the document itself is disposed in EndDocument.
                this.pdfDocument = null;
            }

            base.Dispose(disposing);
        }

        public PdfDocument PdfDocument
        {
            get
            {
                return this.pdfDocument;
            }
        }

        public PdfGraphics PdfGraphics
        {
            get
            {
                return this.pdfGraphics;
            }
        }

        /// <summary>
        /// Disposes the current page's graphics, not the whole PDF document, before the base class
        /// rejects the page.
        /// </summary>
        protected override void RejectPageInternal()
        {
            if (this.pdfGraphics != null)
            {
                this.pdfGraphics.Dispose();
                this.pdfGraphics = null;
            }

            base.RejectPageInternal();
        }

        protected override void AddPage()
        {
            // The previous page's graphics are closed before the next page is added.
            if (this.pdfGraphics != null)
            {
                this.pdfGraphics.Dispose();
                this.pdfGraphics = null;
            }

            PageSettings pageSettings = this.PageSettings;
            SizeF pageSize = this.PageSettings.PageSize; //in mm
            this.currentPage = this.pdfDocument.AddPage();
            // The page size is set in points, and the margin translation is appended so drawing
            // coordinates start at the corner of the printable area.
            this.currentPage.Width = pageSize.Width * UnitsPerMm;
            this.currentPage.Height = pageSize.Height * UnitsPerMm;
            this.pdfGraphics = new PdfGraphics(this.currentPage, this.BitsGraphics);
            this.pdfGraphics.TranslateTransform(
                pageSettings.MarginLeft * UnitsPerMm,
                pageSettings.MarginTop * UnitsPerMm,
                PdfMatrixOrder.Append);
        }

        public override void EndDocument()
        {
            // Outlines and links are added before saving so they are part of the written file. The
            // document is disposed right after, so no pages can follow.
            this.WriteDocumentMap();

            this.WriteActions();

            Stream stream = this.CreateStream("reportName/pdf", "pdf", null, "application/pdf");
            this.pdfDocument.Save(stream);

            this.pdfDocument.Dispose();
        }

        void WriteDocumentMap()
        {
            // Written only when a document map is enabled and at least one bookmark exists.
            if (this.Context.DocumentMapAvailable && this.Context.BookmarkNodes.Count > 0)
            {
                DocumentMapOutlineFactory outlineFactory = new DocumentMapOutlineFactory(this.PdfDocument);
                DocumentMapProvider provider = new DocumentMapProvider(outlineFactory);
                provider.BuildDocumentMap(
                    this.PdfDocument.Outlines,
                    this.Context.BookmarkNodes,
                    this.Context.DocumentMapAvailable);
            }
        }

        private void WriteActions()
        {
            IList<ActionInfo> actions = this.Context.Actions;
            if (actions != null)
            {
                // Cache list of pages for quicker access
                var pages = new List<PdfPageDictionary>();
                foreach (PdfReference pageRef in this.PdfDocument.Pages.PagesArray)
                {
                    pages.Add((PdfPageDictionary)pageRef.Value);
                }

                // ActionInfo and BookmarkNode number pages from 1, so Page - 1 indexes the cached
                // list.
                foreach (ActionInfo ai in actions)
                {
                    IAction action = ai.Action;
                    if (!IsPdfSupportedAction(action))
                    {
                        continue;
                    }

                    // Find PdfPage
                    PdfPageDictionary pdfPageDict = pages[ai.Page - 1];

                    // Link rectangles arrive in pixels measured from the top-left. The corner is
                    // flipped using the page height, and the height is negated so the box extends
                    // downward. For example, on an 842-point page a y that converts to 72 points
                    // gives 770, and a height of 36 points makes the box run from 770 down to 734.
                    PdfRectangle linkRect = new PdfRectangle(
                        new PointF(
                            this.PixelsToPoints(ai.X),                               
                            pdfPageDict.Height - this.PixelsToPoints(ai.Y)),
                        new SizeF(
                            this.PixelsToPoints(ai.Width),                           
                            this.PixelsToPoints(-ai.Height)));

                    if (action is NavigateToUrlAction)
                    {
                        NavigateToUrlAction na = (NavigateToUrlAction)action;
                        Uri uri;
                        // Only absolute URLs become web links; relative or malformed ones are
                        // dropped without notice.
                        if (Uri.TryCreate(na.Url, UriKind.Absolute, out uri))
                        {
                            pdfPageDict.AddWebLink(linkRect, uri.AbsoluteUri);
                        }
                    }
                    else if (action is NavigateToBookmarkAction)
                    {
                        NavigateToBookmarkAction navigateAction = (NavigateToBookmarkAction)action;
                        BookmarkNode bookmarkNode = DocumentMapUtils.FindBookmarkNode(this.Context.BookmarkNodes, navigateAction.TargetBookmarkId);
                        if (bookmarkNode != null)
                        {
                            int pageIndex = bookmarkNode.Page - 1;
                            // A bookmark whose page lies outside the document produces no link.
                            if (pageIndex >= 0 && pageIndex < pages.Count)
                            {
                                // Bookmark positions are in millimetres, unlike the pixel-based
                                // link rectangle, so they go through ToPoints with the same
                                // vertical flip.
                                pdfPageDict.AddDocumentLink(
                                    linkRect,
                                    pages[bookmarkNode.Page - 1],
                                    ToPoints((float)bookmarkNode.X),
                                    pdfPageDict.Height - ToPoints((float)bookmarkNode.Y));
                            }
                        }
                    }
                 }
            }
        }

        float PixelsToPoints(float pixels)
        {
            Unit pixelsUnit = Unit.Pixel(pixels);
            // The conversion is left to Unit, so the pixel density is whatever Unit.ChangeType
            // applies.
            return pixelsUnit.ChangeType(UnitType.Point).Value;
        }

        static bool IsPdfSupportedAction(IAction action)
        {
            // Other action types are skipped by WriteActions.
            return action is NavigateToUrlAction || action is NavigateToBookmarkAction;
        }

        public override void WriteShape(ShapeBase shapeType, IStyle style)
        {
            // Changes the caller's shape in place, so the shape keeps point-based bounds after
            // this call.
            shapeType.Bounds = ToPoints(shapeType.Bounds);
            base.WriteShape(shapeType, style);
        }

        static RectangleF ToPoints(RectangleF rectMm)
        {
            return new RectangleF(
                ToPoints(rectMm.Left),
                ToPoints(rectMm.Top),
                ToPoints(rectMm.Width),
                ToPoints(rectMm.Height));
        }

        // Converts a "mm" unit value to a PDF "points" equivalent.
        static float ToPoints(float coordinateMm)
        {
            // Uses the same factor as UnitsPerMm, so 10 mm gives about 28.35 points.
            return coordinateMm * (72f / 25.4f);
        }

        protected override IGraphics GetBarcodeGraphics()
        {
            // Barcodes draw through a proxy over the PDF canvas.
            return new PdfGraphicsProxy(this.Canvas);
        }

        public override void WriteChart(Image image, RectangleF destinationRectangleMm, RectangleF sourceRectanglePx, float chartResolution)
        {
            // The chart image is rasterised at chartResolution from the given pixel rectangle, and
            // the base then receives a source rectangle covering the whole resulting bitmap.
            var normalizedImage = ChartWriter.MetafileToBitmap(image, sourceRectanglePx, chartResolution);
            base.WriteChart(normalizedImage, destinationRectangleMm, new RectangleF(0, 0, normalizedImage.Width, normalizedImage.Height), chartResolution);
        }

        /// <summary>
        /// Turns bookmark nodes into PDF outline entries. It takes its snapshot of the page list
        /// when constructed, which is after all pages exist, because WriteDocumentMap runs from
        /// EndDocument.
        /// </summary>
        class DocumentMapOutlineFactory : IDocumentMapNodeFactory
        {
            IList<PdfPageDictionary> pages;

            public DocumentMapOutlineFactory(PdfDocument document)
            {
                // Cache list of pages for quicker access
                this.pages = new List<PdfPageDictionary>();
                foreach (PdfReference pageRef in document.Pages.PagesArray)
                {
                    this.pages.Add((PdfPageDictionary)pageRef.Value);
                }
            }

            public object AddChild(object mapNodeCollection, BookmarkNode source, bool expanded, bool viewable)
            {
                // Outline targets use bookmark positions in millimetres, converted to points with
                // the vertical flip.
                PdfPageDictionary pageDict = this.pages[source.Page - 1];

                PdfOutline outline = new PdfOutline()
                {
                    Title = source.Text,
                    DestinationPage = pageDict,
                    Left = source.X * UnitsPerMm,
                    Top = pageDict.Height - source.Y * UnitsPerMm,
                    Expanded = expanded
                };

                ((PdfOutline.PdfOutlineCollection)mapNodeCollection).Add(outline);
                // Returning the child collection lets the provider nest sub-bookmarks under this
                // entry.
                return outline.Outlines;
            }
        }
    }
}
