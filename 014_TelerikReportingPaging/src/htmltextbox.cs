/*
 * Paging element for an HTML text box. Its keep-together behavior depends on the source's
 * KeepTogether flag, and its content is paged through its first child alone.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    class HtmlTextBox : ReportItem
    {
		bool ShouldKeepTogether
		{
			get 
			{
                return ((Processing.HtmlTextBox)Source).KeepTogether;
			}
		}

		public HtmlTextBox(ProcessingElement source, PagingElementBase parent, IComposition composition)
			: base(source, parent, composition)
		{ }

		/// <summary>
		/// Horizontally, the box is kept together only when its KeepTogether flag is set.
		/// Vertically, the base rule is tried first when the flag is set; if that requests no move,
		/// or the flag is off, the box still tries to keep together with its first child.
		/// </summary>
		protected override Adjustment KeepTogether(Orientation orientation)
		{
            if (orientation == Orientation.Horizontal)
			{
				if (ShouldKeepTogether)
				{
					return base.KeepTogether(orientation);
				}

				return null;
			}
			else
			{
				Adjustment result = null;

				if (ShouldKeepTogether)
				{
					result = base.KeepTogether(orientation);
				}

				if (null == result)
				{
					result = KeepTogetherWithFirstChild(orientation);
				}

				return result;
			}
		}

		protected override double CalculateContent(Orientation orientation)
		{
			if (items.Count > 0)
			{
				double anchorPos;
				double minSpace;
				double maxSpace;

                if (orientation == Orientation.Vertical)
				{
					anchorPos = AbsoluteTop + PadTop;
					minSpace = ReservedTopSpace;
					maxSpace = ReservedBottomSpace;
				}
				else
				{
					anchorPos = AbsoluteLeft + PadLeft;
					minSpace = ReservedLeftSpace;
					maxSpace = ReservedRightSpace;
				}

				// Only items[0] is passed to the pager; any further items are not paged here.
				PagingElement childElement = (PagingElement)items[0];
				SingleItemPager pager = new SingleItemPager(childElement);
				return pager.CalculateContent(orientation, anchorPos, minSpace, maxSpace);
			}
			else
			{
				return base.CalculateContent(orientation);
			}
		}
    }
}
