/*
 * Before a group is calculated, stretches the current page bottom so the group's minimum
 * keep-together height fits, whenever ShouldExpandPage finds the element starting before the page
 * end but ending past it.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging.InteractiveLayout
{
	class GroupBehavior : IBeginCalculateBehavior
	{	
		void IBeginCalculateBehavior.BeginCalculate(PagingElementBase element, Orientation orientation)
		{
			if (ShouldExpandPage(element, orientation))
			{
				Group group = (Group)element;
				// Example: top 80, minimum keep-together height 50 and page bottom 100 give a
				// required bottom of 130 > 100, so the page bottom moves to 130. The page bottom
				// is never lowered here.
				double requiredBottom = group.AbsoluteTop + group.MinKeepTogetherHeight;

				if (requiredBottom > group.CurrentPageBottom)
				{
					group.CurrentPageBottom = requiredBottom;
				}
			}
		}

		bool ShouldExpandPage(PagingElementBase element, Orientation orientation)
		{
			if (Orientation.Vertical == orientation)
			{
				return VerticalState.Normal == element.VerticalState
					&& RoundedFloat.LessThan(element.AbsoluteTop, element.CurrentPageBottom)
                    && RoundedFloat.LessThan(element.CurrentPageBottom, element.AbsoluteBottom);
			}
			else
			{
				return HorizontalState.Normal == element.HorizontalState
                    && RoundedFloat.LessThan(element.AbsoluteLeft, element.CurrentPageRight)
                    && RoundedFloat.LessThan(element.CurrentPageRight, element.AbsoluteRight);
			}
		}
	}
}
