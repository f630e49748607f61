/*
 * Adjusts a rectangle, passed by reference, for one adorner docked on a single side, using the
 * adorner's Size. Expand grows the rectangle outward on the docked side, Collapse exactly reverses
 * Expand, and Compute cuts the rectangle down to the strip of that thickness along the docked
 * edge. ProcessingElementWriter calls Expand once per adorner to build one combined area. If Dock
 * matches none of the four cases, each method leaves the rectangle unchanged.
 */
namespace Telerik.Reporting.Writing
{
	using System.Drawing;
	using Telerik.Reporting.Processing;

    internal static class AdornerActionHelper
    {
		/// <summary>
		/// Left and Top move the origin outward as well as growing the size, so the far edge stays
		/// fixed. For example, Left with Size 10 turns (50,0,100,20) into (40,0,110,20).
		/// </summary>
		public static void ExpandItemClientRectangle(ItemAdorner adorner, ref RectangleF rectangle)
		{
			switch (adorner.Dock)
			{
			case ItemAdorner.Alignment.Left:
				rectangle.X -= adorner.Size;
				rectangle.Width += adorner.Size;
				break;
			case ItemAdorner.Alignment.Top:
				rectangle.Y -= adorner.Size;
				rectangle.Height += adorner.Size;
				break;
			case ItemAdorner.Alignment.Right:
				rectangle.Width += adorner.Size;
				break;
			case ItemAdorner.Alignment.Bottom:
				rectangle.Height += adorner.Size;
				break;
			}
		}

		/// <summary>
		/// Each case undoes the matching Expand case, so Expand followed by Collapse returns the
		/// original rectangle.
		/// </summary>
		public static void CollapseItemClientRectangle(ItemAdorner adorner, ref RectangleF rectangle)
		{
			switch (adorner.Dock)
			{
			case ItemAdorner.Alignment.Left:
				rectangle.X += adorner.Size;
				rectangle.Width -= adorner.Size;
				break;
			case ItemAdorner.Alignment.Top:
				rectangle.Y += adorner.Size;
				rectangle.Height -= adorner.Size;
				break;
			case ItemAdorner.Alignment.Right:
				rectangle.Width -= adorner.Size;
				break;
			case ItemAdorner.Alignment.Bottom:
				rectangle.Height -= adorner.Size;
				break;
			}
		}

		public static void ComputeItemAdornerRectangle(ItemAdorner adorner, ref RectangleF rectangle)
        {
            switch (adorner.Dock)
            {
            // Left and Top keep the origin and only narrow the size to the strip.
            case ItemAdorner.Alignment.Left:
                rectangle.Width = adorner.Size;
                break;
            case ItemAdorner.Alignment.Top:
                rectangle.Height = adorner.Size;
                break;
            case ItemAdorner.Alignment.Right:
                // Right is read before Width is overwritten. For example, X 0, Width 100 and Size
                // 10 give X 90 and Width 10.
                rectangle.X = rectangle.Right - adorner.Size;
                rectangle.Width = adorner.Size;
                break;
            case ItemAdorner.Alignment.Bottom:
                // Bottom is also read before Height changes, for the same reason as Right.
                rectangle.Y = rectangle.Bottom - adorner.Size;
                rectangle.Height = adorner.Size;
                break;
            }
        }
    }
}
