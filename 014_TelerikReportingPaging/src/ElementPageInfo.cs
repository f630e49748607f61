/*
 * Describes how one element is laid out on a page. It holds the full and clipped rectangles of the
 * element and of its client area, a border clip, and a flags value that says which border edges
 * may be drawn.
 */
using System.Drawing;

namespace Telerik.Reporting.Paging
{
    [System.Flags]
    internal enum BorderEdge
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        All = Top | Bottom | Left | Right,
    }

    internal class ElementPageInfo
    {
        public RectangleF ElementBounds { get; set; }
        public RectangleF ElementClip { get; set; }
        public RectangleF ClientBounds { get; set; }
        public RectangleF ClientClip { get; set; }
        public RectangleF BorderClip { get; set; }
        public BorderEdge AllowedBorders { get; set; }

        public bool ElementClipped
        {
            get 
            {
                // The element counts as clipped whenever its clip rectangle differs from its full
                // bounds, compared with exact RectangleF equality, so any difference at all makes
                // this true.
                return this.ElementClip != this.ElementBounds; 
            }
        }

        public bool ClientClipped
        {
            get
            {
                return this.ClientClip != this.ClientBounds;
            }
        }
    }
}
