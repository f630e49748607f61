/*
 * Resolves one LineStyle for each of the four edges from the report style. Edges missing from the
 * allowed flags keep their type and color but get width 0, while allowed edges get their width
 * converted to millimetres with ToMm.
 */
using System;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ImageRendering.Borders
{
	internal class BorderStyle
	{
		LineStyle top;
		LineStyle bottom;
		LineStyle left;
		LineStyle right;

		public LineStyle Top { get { return top;} }
		public LineStyle Bottom { get { return bottom;} }
		public LineStyle Left { get { return left;} }
		public LineStyle Right { get { return right;} }

		public BorderStyle(IStyle style, Border.Edge allowed)
		{
			this.top = GetLineStyle(Border.Edge.Top, style, allowed);
			this.bottom = GetLineStyle(Border.Edge.Bottom, style, allowed);
			this.left = GetLineStyle(Border.Edge.Left, style, allowed);
			this.right = GetLineStyle(Border.Edge.Right, style, allowed);
		}

		/// <summary>
		/// Only the four single edge values are handled; None or a combined value such as Top |
		/// Left reaches the ArgumentOutOfRangeException.
		/// </summary>
		static LineStyle GetLineStyle(Border.Edge edge, IStyle style, Border.Edge allowedEdges)
		{
			bool isAllowedEdge = 0 != (allowedEdges & edge);

			switch(edge)
			{
				case Border.Edge.Top:
					return new LineStyle(isAllowedEdge ? style.BorderWidth.Top.ToMm() : 0, style.BorderStyle.Top, style.BorderColor.Top);
				case Border.Edge.Bottom:
					return new LineStyle(isAllowedEdge ? style.BorderWidth.Bottom.ToMm() : 0, style.BorderStyle.Bottom, style.BorderColor.Bottom);
				case Border.Edge.Left:
					return new LineStyle(isAllowedEdge ? style.BorderWidth.Left.ToMm() : 0, style.BorderStyle.Left, style.BorderColor.Left);
				case Border.Edge.Right:
					return new LineStyle(isAllowedEdge ? style.BorderWidth.Right.ToMm() : 0, style.BorderStyle.Right, style.BorderColor.Right);
			}
			throw new ArgumentOutOfRangeException("edge");
		}
	}
}
