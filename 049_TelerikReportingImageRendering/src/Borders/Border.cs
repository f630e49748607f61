/*
 * Builds and draws the border around a rectangle, with one segment for each edge set in the
 * allowed flags. The constructor resolves each edge's line style through BorderStyle. It then asks
 * BorderSegmentFactory for a segment for each allowed edge and leaves the other edges null. Draw
 * widens the rectangle by half the width of each present edge, then draws left, right, top and
 * bottom, passing each segment its fixed coordinate and the two extents it spans. Dispose releases
 * and nulls every segment, so a later Draw paints nothing.
 */
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ImageRendering.Borders;
using GDIColor = System.Drawing.Color;

namespace Telerik.Reporting.ImageRendering
{
    internal class Border : IDisposable
    {
        /// <summary>
        /// Flag values combine bitwise, so Top | Left is 0x5 and a caller can allow any subset of
        /// edges.
        /// </summary>
        [Flags]
        internal enum Edge
        {
            None = 0,
            Top = 0x1,
            Bottom = 0x2,
            Left = 0x4,
            Right = 0x8,
        }

        BorderSegment top;
        BorderSegment bottom;
        BorderSegment left;
        BorderSegment right;

        RectangleF bounds;
        BorderStyle borderStyle;

        /// <summary>
        /// The allowed flags decide two things: which segments are created here, and, through
        /// BorderStyle, which edges get a nonzero width.
        /// </summary>
        internal Border(IStyle style, RectangleF bounds, Edge allowed, CanvasBase canvas)
        {
            this.borderStyle = new BorderStyle(style, allowed);

            if ((allowed & Edge.Top) != 0)
            {
                this.top = BorderSegmentFactory.Create(canvas, Edge.Top, borderStyle);
            }

            if ((allowed & Edge.Bottom) != 0)
            {
                this.bottom = BorderSegmentFactory.Create(canvas, Edge.Bottom, borderStyle);
            }

            if ((allowed & Edge.Left) != 0)
            {
                this.left = BorderSegmentFactory.Create(canvas, Edge.Left, borderStyle);
            }

            if ((allowed & Edge.Right) != 0)
            {
                this.right = BorderSegmentFactory.Create(canvas, Edge.Right, borderStyle);
            }

            this.bounds = bounds;
        }

        #region IDisposable Members

        /// <summary>
        /// A using block on a null reference is legal and disposes nothing, so edges that were
        /// never created are skipped; nulling each field makes a second Dispose harmless.
        /// </summary>
        public void Dispose()
        {
            using (this.top)
            {
                this.top = null;
            }
                
            using (this.bottom)
            {
                this.bottom = null;
            }

            using (this.left)
            {
                this.left = null;
            }

            using (this.right)
            {
                this.right = null;
            }
        }

        #endregion

        /// <summary>
        /// All four coordinates are adjusted before any segment is drawn, so vertical segments span
        /// the stretched top and bottom and overlap the horizontal ones at the corners. For
        /// example, with a left edge 10 and a left width of 2, the left coordinate becomes 9.
        /// </summary>
        internal void Draw(CanvasBase canvas, RectangleF parentClipBounds)
        {
            float left = this.bounds.Left;
            float top = this.bounds.Top;
            float right = this.bounds.Right;
            float bottom = this.bounds.Bottom;

            if (this.left != null)
            {
                // Stretch to allow corners to be drawn
                left -= borderStyle.Left.Width / 2F;
            }

            if (this.right != null)
            {
                // Stretch to allow corners to be drawn
                right += borderStyle.Right.Width / 2F;
            }

            if (this.top != null)
            {
                // Stretch to allow corners to be drawn
                top -= borderStyle.Top.Width / 2F;
            }

            if (this.bottom != null)
            {
                // Stretch to allow corners to be drawn
                bottom += borderStyle.Bottom.Width / 2F;
            }

            // Vertical segments get their x position and the top/bottom extents; horizontal
            // segments below get their y position and the left/right extents.
            if (this.left != null)
            {
                this.left.Draw(canvas, left, top, bottom, parentClipBounds);
            }

            if (this.right != null)
            {
                this.right.Draw(canvas, right, top, bottom, parentClipBounds);
            }

            if (this.top != null)
            {
                this.top.Draw(canvas, top, left, right, parentClipBounds);
            }

            if (this.bottom != null)
            {
                this.bottom.Draw(canvas, bottom, left, right, parentClipBounds);
            }
        }
    }
}
