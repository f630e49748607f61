// Stand-in for the reporting engine's base of the canvas documents (DocumentBase); compiled into the image
// rendering part, only the members the parts in this repository use. Writes the document writer's calls
// onto the canvas of the page, in millimetres.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using Telerik.Reporting.Barcodes;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Drawing.Shapes;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Writing;

namespace Telerik.Reporting.ImageRendering
{
    internal abstract class DocumentBase : IDocument
    {
        private Bitmap bits;
        private Graphics bitsGraphics;

        protected DocumentBase(ImageRenderingContextBase context)
        {
            this.Context = context;
        }

        protected ImageRenderingContextBase Context { get; private set; }

        public CanvasBase Canvas { get; protected set; }

        /// <summary>
        /// The settings of the page being written.
        /// </summary>
        protected Telerik.Reporting.Paging.PageSettings PageSettings { get; private set; }

        /// <summary>
        /// A graphics used for measuring and as the reference device of metafiles.
        /// </summary>
        protected Graphics BitsGraphics
        {
            get
            {
                if (this.bitsGraphics == null)
                {
                    this.bits = new Bitmap(1, 1);
                    this.bitsGraphics = Graphics.FromImage(this.bits);
                    this.bitsGraphics.PageUnit = GraphicsUnit.Millimeter;
                }
                return this.bitsGraphics;
            }
        }

        public bool SupportsClip
        {
            get { return true; }
        }

        protected Stream CreateStream(string name, string extension, Encoding encoding, string mimeType)
        {
            return this.Context.CreateStreamCallback(name, extension, encoding, mimeType);
        }

        protected abstract void AddPage();

        protected abstract IGraphics GetBarcodeGraphics();

        public abstract void EndDocument();

        protected virtual void SendPhysicalPagesInternal()
        {
        }

        protected virtual void RejectPageInternal()
        {
        }

        public virtual void WriteShape(ShapeBase shapeType, IStyle style)
        {
            ShapeRenderer.Render(this.Canvas, shapeType, style);
        }

        public virtual void WriteChart(Image image, RectangleF destinationRectangleMm, RectangleF sourceRectanglePx, float chartResolution)
        {
            this.Canvas.DrawImage(image, destinationRectangleMm, sourceRectanglePx);
        }

        public void NewPage(Telerik.Reporting.Paging.PageSettings settings)
        {
            this.PageSettings = settings;
            this.AddPage();
        }

        public void SavePage()
        {
            this.SendPhysicalPagesInternal();
        }

        public void BeginWriteElement()
        {
        }

        public void EndWriteElement()
        {
        }

        public IPageClip CreateClip(RectangleF clipBounds)
        {
            return new CanvasPageClip(this.Canvas, clipBounds);
        }

        public void WriteBackground(RectangleF bounds, IStyle style)
        {
            if (style.BackgroundColor.A > 0)
            {
                using (Brush brush = new SolidBrush(style.BackgroundColor))
                {
                    this.Canvas.FillRectangle(brush, bounds);
                }
            }
        }

        public void WriteBorder(BorderEdge edges, RectangleF bounds, IStyle style, RectangleF parentClientBounds)
        {
            using (var border = new Border(style, bounds, ToBorderEdge(edges), this.Canvas))
            {
                border.Draw(this.Canvas, parentClientBounds);
            }
        }

        public void WriteText(string text, RectangleF bounds, float lineHeight, IStyle style, StringFormat format)
        {
            using (Font font = style.Font.ToGdiFont())
            using (Brush brush = new SolidBrush(style.Color))
            {
                this.Canvas.DrawStringMultiline(text, font, brush, bounds, lineHeight, format);
            }
        }

        public void WriteTextChunk(string text, RectangleF elementBounds, RectangleF textBounds, RectangleF textBoundingRect, IStyle style, float angle, StringFormat format)
        {
            using (Font font = style.Font.ToGdiFont())
            using (Brush brush = new SolidBrush(style.Color))
            {
                object state = this.Canvas.Save();
                this.Canvas.TranslateTransform(elementBounds.X + textBounds.X, elementBounds.Y + textBounds.Y);
                this.Canvas.RotateTransform(angle);
                this.Canvas.DrawString(text, font, brush, new RectangleF(PointF.Empty, textBounds.Size), format);
                this.Canvas.Restore(state);
            }
        }

        /// <summary>
        /// The node already holds its page and position, set by the writer.
        /// </summary>
        public void WriteBookmark(BookmarkNode node)
        {
        }

        /// <summary>
        /// Records the action with its area in pixels, for the renderers that write links after the pages.
        /// </summary>
        public void AddAction(IAction action, RectangleF bounds, int zOrder)
        {
            if (this.Context.Actions != null)
            {
                this.Context.Actions.Add(new ActionInfo
                {
                    Action = action,
                    Page = this.PageSettings.PageNumber,
                    X = Unit.Mm(bounds.X).FPixels,
                    Y = Unit.Mm(bounds.Y).FPixels,
                    Width = Unit.Mm(bounds.Width).FPixels,
                    Height = Unit.Mm(bounds.Height).FPixels
                });
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.bitsGraphics != null)
            {
                this.bitsGraphics.Dispose();
                this.bits.Dispose();
                this.bitsGraphics = null;
                this.bits = null;
            }
        }

        private static Border.Edge ToBorderEdge(BorderEdge edges)
        {
            Border.Edge result = Border.Edge.None;
            if ((edges & BorderEdge.Top) != 0) result |= Border.Edge.Top;
            if ((edges & BorderEdge.Bottom) != 0) result |= Border.Edge.Bottom;
            if ((edges & BorderEdge.Left) != 0) result |= Border.Edge.Left;
            if ((edges & BorderEdge.Right) != 0) result |= Border.Edge.Right;
            return result;
        }

        private sealed class CanvasPageClip : IPageClip
        {
            private readonly CanvasBase canvas;
            private readonly object state;

            public CanvasPageClip(CanvasBase canvas, RectangleF clipBounds)
            {
                this.canvas = canvas;
                this.state = canvas.Save();
                canvas.SetClipOnPage(clipBounds, CombineMode.Intersect);
            }

            public void ApplyClip(ref RectangleF rectangle)
            {
            }

            public void Dispose()
            {
                this.canvas.Restore(this.state);
            }
        }
    }
}
