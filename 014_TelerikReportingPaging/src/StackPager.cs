/*
 * Pages a container's children in list order along one orientation. It returns the furthest bottom
 * or right edge among the children that were calculated, or 0 if none were. Vertically, each child
 * is first kept below its predecessor and gets any pending move applied before it pages itself.
 * Horizontally, children are paged without repositioning.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal class StackPager
    {
        private readonly IList<PagingElementBase> items;

        public StackPager(IContainer owner)
        {
            this.items = owner.Items;
        }

        public double CalculateContent(
            Orientation orientation,
            double parentOffset,
            double parentReservedBefore,
            double parentReservedAfter)
        {
            if (orientation == Orientation.Vertical)
            {
                return this.CalculateChildrenVertically(
                    parentOffset, parentReservedBefore, parentReservedAfter);
            }
            else
            {
                return this.CalculateChildrenHorizontally(
                    parentOffset, parentReservedBefore, parentReservedAfter);
            }
        }

        private double CalculateChildrenVertically(
            double parentOffset,
            double parentReservedBefore,
            double parentReservedAfter)
        {
            double bottomMost = 0;
            for (int i = 0; i < this.items.Count; i++)
            {
                var item = (PagingElement)this.items[i];

                item.NewPage(
                    Orientation.Vertical, parentOffset, parentReservedBefore, parentReservedAfter);

                if (item.ShouldCalculateVertical())
                {
                    this.AdjustItemVerticalPosition(i);
                    item.PerformPage(Orientation.Vertical);
                    bottomMost = Math.Max(bottomMost, item.Bottom);
                }
            }

            return bottomMost;
        }

        private double CalculateChildrenHorizontally(
            double parentOffset,
            double parentReservedBefore,
            double parentReservedAfter)
        {
            double rightMost = 0;
            for (int i = 0; i < this.items.Count; i++)
            {
                var item = (PagingElement)this.items[i];

                item.NewPage(
                    Orientation.Horizontal, parentOffset, parentReservedBefore, parentReservedAfter);                

                if (item.ShouldCalculateHorizontal())
                {
                    item.PerformPage(Orientation.Horizontal);
                    rightMost = Math.Max(rightMost, item.Right);
                }
            }

            return rightMost;
        }

        /// <summary>
        /// Three steps run in order: keep the gap to the previous item, apply this item's pending
        /// state, then decide whether it starts the next page.
        /// </summary>
        private void AdjustItemVerticalPosition(int itemIndex)
        {
            var item = this.items[itemIndex];
            bool keepMoveToTop = false;

            // The item moves down only when the previous bottom plus the original gap lies below
            // its top. For example, previous bottom 50 with gap 0 (the default) and item top 40
            // give a shift of 10, while an item at top 60 stays.
            if (itemIndex > 0)
            {
                var prevItem = this.items[itemIndex - 1];
                // If the previous item was sent to the next page, this one follows. The flag sets
                // MoveToTopOfNextPage again after the reset below and skips the page-bottom check.
                if (prevItem.VerticalState == VerticalState.MoveToTopOfNextPage)
                {
                    keepMoveToTop = true;
                }

                double originalOffset = this.GetOriginalOffset(item, prevItem);
                double neededOffset = prevItem.Bottom + originalOffset;

                if (RoundedFloat.GreaterThan(neededOffset, item.Top))
                {
                    item.Offset(0, neededOffset - item.Top);
                }
            }

            // Same pending-state rule as in SingleItemPager: MoveToTopOfNextPage moves the item
            // only downward, to page top plus offset, and other states add the offset directly.
            if (RoundedFloat.NotEqual(item.VerticalStateOffset, 0) || item.VerticalState != VerticalState.Normal)
            {
                double stateOffset = 0;
                if (item.VerticalState == VerticalState.MoveToTopOfNextPage)
                {
                    double moveOffset = item.CurrentPageTop + item.VerticalStateOffset;
                    if (RoundedFloat.GreaterThan(moveOffset, item.AbsoluteTop))
                    {
                        stateOffset = moveOffset - item.AbsoluteTop;
                    }
                }
                else
                {
                    stateOffset = item.VerticalStateOffset;
                }

                if (RoundedFloat.NotEqual(stateOffset, 0))
                {
                    item.Offset(0, stateOffset);
                }
            }

            item.VerticalState = VerticalState.Normal;
            item.VerticalStateOffset = 0;

            if (keepMoveToTop)
            {
                item.VerticalState = VerticalState.MoveToTopOfNextPage;
            }
            else if (RoundedFloat.AreEqual(item.AbsoluteTop, item.CurrentPageBottom))
            {
                item.MoveToTopOfNextPage().ApplyTo(item);
            }
        }

        /// <summary>
        /// Gap to keep between an item and the one above it. It is 0 here, so stacked items may
        /// touch; subclasses can override it to keep a larger gap.
        /// </summary>
        protected virtual double GetOriginalOffset(PagingElementBase lowerItem, PagingElementBase upperItem)
        {
            return 0;
        }
    }
}
