/*
 * Paging element for an HTML element container. Vertically it keeps together with its first child,
 * and it lays out its children either as a single inline-block item or as a stack that keeps the
 * original gaps between them.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    class HtmlElement : PagingElement, IContainer
    {
        public HtmlElement(Processing.HtmlElement source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }

        protected override Adjustment KeepTogether(Orientation orientation)
		{
            if (orientation == Orientation.Vertical)
			{
				return KeepTogetherWithFirstChild(orientation);
			}

			return null;
		}

		/// <summary>
		/// An InlineBlock element pages only its first child through SingleItemPager. Other display
		/// modes stack all children with their source spacing preserved. With no children, the base
		/// calculation applies.
		/// </summary>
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

                if (((Processing.HtmlElement)this.source).Display == Processing.Common.Display.InlineBlock)
				{
					SingleItemPager pager = new SingleItemPager((PagingElement)items[0]);
					return pager.CalculateContent(orientation, anchorPos, minSpace, maxSpace);
				}

				StackPagerPreservingSpace stackPager = new StackPagerPreservingSpace(this);
				return stackPager.CalculateContent(orientation, anchorPos, minSpace, maxSpace);
			}
			else
			{
				return base.CalculateContent(orientation);
			}
		}
    }
}
