// Stand-in for the reporting engine's output document written by the document writer (Telerik.Reporting.Writing.IDocument); compiled into the Writing part, only the
// members the parts in this repository use.
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Writing
{
    internal interface IDocument : IDisposable
    {
        bool SupportsClip { get; }

        void NewPage(Telerik.Reporting.Paging.PageSettings settings);

        void SavePage();

        void EndDocument();

        void BeginWriteElement();

        void EndWriteElement();

        IPageClip CreateClip(RectangleF clipBounds);

        void WriteBackground(RectangleF bounds, IStyle style);

        void WriteBorder(BorderEdge edges, RectangleF bounds, IStyle style, RectangleF parentClientBounds);

        void WriteText(string text, RectangleF bounds, float lineHeight, IStyle style, StringFormat format);

        void WriteTextChunk(string text, RectangleF elementBounds, RectangleF textBounds, RectangleF textBoundingRect, IStyle style, float angle, StringFormat format);

        void WriteBookmark(BookmarkNode node);

        void AddAction(IAction action, RectangleF bounds, int zOrder);
    }
}
