/*
 * Pages one child element along one orientation. It starts the child on the new page and, if the
 * child needs calculating, applies any pending move or offset before the child pages itself. The
 * result is the child's bottom or right edge, returned even when the child was skipped. The
 * vertical and horizontal paths mirror each other.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal class SingleItemPager
    {
        private readonly PagingElement child;

        public SingleItemPager(PagingElement child)
        {
            this.child = child;
        }

        /// <summary>
        /// The parent values are only forwarded to NewPage, which always runs before the child is
        /// checked or moved.
        /// </summary>
        public double CalculateContent(Orientation orientation, double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            this.child.NewPage(orientation, parentOffset, parentReservedBefore, parentReservedAfter);

            if (orientation == Orientation.Vertical)
            {
                if (child.ShouldCalculateVertical())
                {
                    this.AdjustItemVerticalPosition();
                    child.PerformPage(Orientation.Vertical);
                }

                return child.Bottom;
            }
            else
            {
                if (child.ShouldCalculateHorizontal())
                {
                    this.AdjustItemHorizontalPosition();
                    child.PerformPage(Orientation.Horizontal);
                }

                return child.Right;
            }
        }

        private void AdjustItemVerticalPosition()
        {
            // Only a nonzero pending offset or a non-Normal state moves the child. For
            // MoveToTopOfNextPage the target is page top plus offset, and the child only moves
            // down. For example, page top 200, offset 5 and child top 150 give a shift of 55,
            // while a child top of 210 gives none. Any other state adds the offset directly.
            if (RoundedFloat.NotEqual(this.child.VerticalStateOffset, 0) || this.child.VerticalState != VerticalState.Normal)
            {
                double stateOffset = 0;
                if (this.child.VerticalState == VerticalState.MoveToTopOfNextPage)
                {
                    double moveOffset = this.child.CurrentPageTop + this.child.VerticalStateOffset;
                    if (RoundedFloat.GreaterThan(moveOffset, this.child.AbsoluteTop))
                    {
                        stateOffset = moveOffset - this.child.AbsoluteTop;
                    }
                }
                else
                {
                    stateOffset = this.child.VerticalStateOffset;
                }

                if (RoundedFloat.NotEqual(stateOffset, 0))
                {
                    this.child.Offset(0, stateOffset);
                }
            }

            // The pending state is cleared before the edge check, so each move is applied only
            // once.
            this.child.VerticalState = VerticalState.Normal;
            this.child.VerticalStateOffset = 0;

            // A child that now starts exactly at the page bottom is sent on by applying the
            // adjustment that MoveToTopOfNextPage returns.
            if (RoundedFloat.AreEqual(this.child.AbsoluteTop, this.child.CurrentPageBottom))
            {
                this.child.MoveToTopOfNextPage().ApplyTo(this.child);
            }
        }

        /// <summary>
        /// Horizontal twin of the method above, using left, right and MoveToLeftOfNextPage.
        /// </summary>
        private void AdjustItemHorizontalPosition()
        {
            if (RoundedFloat.NotEqual(this.child.HorizontalStateOffset, 0) || this.child.HorizontalState != HorizontalState.Normal)
            {
                double stateOffset = 0;
                if (this.child.HorizontalState == HorizontalState.MoveToLeftOfNextPage)
                {
                    double moveOffset = this.child.CurrentPageLeft + this.child.HorizontalStateOffset;
                    if (RoundedFloat.GreaterThan(moveOffset, this.child.AbsoluteLeft))
                    {
                        stateOffset = moveOffset - this.child.AbsoluteLeft;
                    }
                }
                else
                {
                    stateOffset = this.child.HorizontalStateOffset;
                }

                if (RoundedFloat.NotEqual(stateOffset, 0))
                {
                    this.child.Offset(stateOffset, 0);
                }
            }

            this.child.HorizontalState = HorizontalState.Normal;
            this.child.HorizontalStateOffset = 0;

            if (RoundedFloat.AreEqual(this.child.AbsoluteLeft, this.child.CurrentPageRight))
            {
                this.child.MoveToLeftOfNextPage().ApplyTo(this.child);
            }
        }
    }
}
