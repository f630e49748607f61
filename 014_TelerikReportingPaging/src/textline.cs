/*
 * Paging element for one line of text, named by its text. When its parent is rotated, it moves the
 * line to the next page if the page bottom would cut it.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
	class TextLine : PagingElement
	{
        public override string Name
		{
			get
			{
				return ((Processing.TextLine)Source).Text;
			}
		}

        public TextLine(Processing.TextLine source, PagingElementBase parent, IComposition composition)
            :base(source, parent, composition)
		{ }

		/// <summary>
		/// This applies only to vertical paging when the parent's angle is not a multiple of 180.
		/// The rotated text bounds, made absolute by the parent, move the line when they cross the
		/// page bottom, start below the page top and fit within one page. Example: page 0 to 250
		/// with bounds 230 to 270 moves. Otherwise such a line stays; other cases use the base
		/// rule.
		/// </summary>
		protected override Adjustment KeepTogether(Orientation orientation)
        {
            if (Orientation.Vertical == orientation)
            {
                double angle = ((ITextContainer)Parent).Angle;

                if (angle % 180 != 0)
                {
                    RectangleRF textBounds = ((Processing.TextLine)Source).TextBoundingRect;
                    RectangleRF parentRelativeBounds = Parent.RectangleToAbsolute(textBounds);
                    
                    if(RoundedFloat.GreaterThan(parentRelativeBounds.Bottom, CurrentPageBottom)
                        && RoundedFloat.GreaterThan(parentRelativeBounds.Top, CurrentPageTop)
                        && RoundedFloat.LessOrEqual(parentRelativeBounds.Height, CurrentPageBottom - CurrentPageTop))
                    {
                        return MoveToTopOfNextPage();
                    }

                    return null;
                }
            }

            return base.KeepTogether(orientation);
        }
	}
}
