// Stand-in for the reporting engine's writer of actions placed on item adorners (Telerik.Reporting.Writing.AdornerActionWriter); compiled into the Writing part, only the
// members the parts in this repository use.
using System.Drawing;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Writing
{
    internal static class AdornerActionWriter
    {
        /// <summary>
        /// Adds the action over its adorner's strip of the client rectangle, and takes that strip off
        /// the rectangle for the next adorner.
        /// </summary>
        public static void WriteAdornerAction(DocumentWriter writer, IAdornerAction action, IPageClip pageClip, ref RectangleF adornerClientPosition)
        {
            RectangleF bounds = adornerClientPosition;
            AdornerActionHelper.ComputeItemAdornerRectangle(action.Adorner, ref bounds);
            AdornerActionHelper.CollapseItemClientRectangle(action.Adorner, ref adornerClientPosition);
            if (pageClip != null) pageClip.ApplyClip(ref bounds);
            writer.Document.AddAction(action, bounds, 0);
        }
    }
}
