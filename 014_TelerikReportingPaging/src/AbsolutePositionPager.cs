/*
 * Lays out a container's child items one direction at a time, pushing each child down or right so
 * it clears the items before it by a minimum gap, and carrying page-break states from those items
 * onto it. The constructor reads the index, dependency and gap arrays from an
 * IAbsolutePositionContainer once, so they must be built before the pager is created.
 * CalculateContent picks the vertical or horizontal pass. Each pass visits children in the
 * precomputed order, starts each one on the new page and, for children that ask to be calculated,
 * adjusts their position before paging them. Adjustment reads the Bottom or Right of the listed
 * preceding items, so the visiting order decides whether those values are already updated in this
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Per-child layout data for the pager; every array is indexed by an item's position in Items.
    /// </summary>
    internal interface IAbsolutePositionContainer
    {
        IList<PagingElementBase> Items { get; }
        /// <summary>
        /// Order in which the vertical pass visits items; the values are indexes into Items.
        /// </summary>
        int[] ItemsVertIndex { get; }
        int[] ItemsHorzIndex { get; }
        /// <summary>
        /// For each item, the indexes of the items whose bottoms it must stay below; a null or
        /// empty entry means no constraint.
        /// </summary>
        IList<int>[] ItemsAbove { get; }
        IList<int>[] ItemsLeft { get; }
        /// <summary>
        /// For each item, the smallest gap kept between the lowest Bottom of its ItemsAbove and its
        /// own Top.
        /// </summary>
        double[] MinSpacesAbove { get; }
        double[] MinSpacesLeft { get; }
    }
    
	internal class AbsolutePositionPager
	{
        private readonly IList<PagingElementBase> items;
        private readonly int[] itemsVertIndex;
	    private readonly int[] itemsHorzIndex;
	    private readonly IList<int>[] itemsAbove;
	    private readonly IList<int>[] itemsLeft;
	    private readonly double[] minSpacesAbove;
	    private readonly double[] minSpacesLeft;

        /// <summary>
        /// Keeps whatever the owner's properties return at this moment; later values the owner may
        /// return are not seen by this pager.
        /// </summary>
        public AbsolutePositionPager(IAbsolutePositionContainer owner)
        {
            this.items = owner.Items;
            this.itemsVertIndex = owner.ItemsVertIndex;
            this.itemsHorzIndex = owner.ItemsHorzIndex;
            this.itemsAbove = owner.ItemsAbove;
            this.itemsLeft = owner.ItemsLeft;
            this.minSpacesAbove = owner.MinSpacesAbove;
            this.minSpacesLeft = owner.MinSpacesLeft;
        }

		/// <summary>
		/// Returns the farthest Bottom (vertical) or Right (horizontal) reached by the calculated
		/// children, or 0 when none was calculated.
		/// </summary>
		public double CalculateContent(Orientation orientation,
									   double parentOffset, double parentReservedBefore, double parentReservedAfter)
		{
		    double result;

            if (orientation == Orientation.Vertical)
            {
                result = this.CalculateChildrenVertically(parentOffset, parentReservedBefore, parentReservedAfter);
            }
            else
            {
                result = this.CalculateChildrenHorizontally(parentOffset, parentReservedBefore, parentReservedAfter);
            }

            return result;
		}

        private double CalculateChildrenVertically(double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            double result = 0;
            // Visits items in ItemsVertIndex order rather than Items order. The cast throws if an
            // entry is not a PagingElement.
            foreach (var i in this.itemsVertIndex)
            {
                var item = (PagingElement)this.items[i];

                // Every child is started on the new page, even one that is then skipped.
                item.NewPage(Orientation.Vertical, parentOffset, parentReservedBefore, parentReservedAfter);
                if (item.ShouldCalculateVertical())
                {
                    this.AdjustItemVerticalPosition(i);
                    item.PerformPage(Orientation.Vertical);
                    // With calculated children ending at 120 and 80, the result is 120.
                    result = Math.Max(result, item.Bottom);
                }
            }
            return result;
        }

        private double CalculateChildrenHorizontally(double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            double result = 0;
            foreach (var i in this.itemsHorzIndex)
            {
                var item = (PagingElement)this.items[i];

                item.NewPage(Orientation.Horizontal, parentOffset, parentReservedBefore, parentReservedAfter);
                if (item.ShouldCalculateHorizontal())
                {
                    this.AdjustItemHorizontalPosition(i);
                    item.PerformPage(Orientation.Horizontal);
                    result = Math.Max(result, item.Right);
                }
            }
            return result;
        }

		/// <summary>
		/// Three steps. First, push the item below the items above it. Second, apply any pending
		/// page-break state. Third, clear that state and either inherit a move to the next page
		/// from an item above or start one when the item sits exactly on the page bottom.
		/// </summary>
		private void AdjustItemVerticalPosition(int itemIndex)
		{
			IList<int> items = this.itemsAbove[itemIndex];
			var item = this.items[itemIndex];

			bool itemHasStateRuledByOtherElement = false;

			if (items != null && 0 < items.Count)
			{
				// Starts at 0, so bottoms at or below 0 do not lower the desired top below
				// minSpace.
				double max = 0;
				foreach (int index in items)
				{
					var e = this.items[index];
					double eBottom = e.Bottom;

					// Any item above that is waiting to move to the next page makes this item
					// follow it.
					if (VerticalState.MoveToTopOfNextPage == e.VerticalState)
					{
						itemHasStateRuledByOtherElement = true;
					}

					if (RoundedFloat.GreaterThan(eBottom, max))
					{
						max = eBottom;
					}
				}

				double minSpace = this.minSpacesAbove[itemIndex];
				double minDesiredTop = max + minSpace;

				// Bottoms 40 and 55 with a gap of 5 give a desired top of 60. An item at 50 moves
				// down by 10; an item at 70 gives -10 and stays, so items are never moved up.
				double offset = minDesiredTop - item.Top;

				if (RoundedFloat.GreaterThan(offset, 0.0))
				{
					item.Offset(0.0, offset);
				}
			}

            // For MoveToTopOfNextPage, the item moves only down to CurrentPageTop +
            // VerticalStateOffset. Page top 1000, offset 20 and absolute top 990 give a move of
            // 30. Any other non-Normal state shifts the item by VerticalStateOffset as it is.
            if (RoundedFloat.NotEqual(item.VerticalStateOffset, 0.0) || VerticalState.Normal != item.VerticalState)
            {
                double stateOffset = 0;
                if (VerticalState.MoveToTopOfNextPage == item.VerticalState)
                {
                    double desiredTop = item.CurrentPageTop + item.VerticalStateOffset;
                    if (RoundedFloat.GreaterThan(desiredTop, item.AbsoluteTop))
                    {
                        stateOffset = desiredTop - item.AbsoluteTop;
                    }
                }
                else
                {
                    stateOffset = item.VerticalStateOffset;
                }

                if (RoundedFloat.NotEqual(stateOffset, 0.0))
                {
                    item.Offset(0.0, stateOffset);
                }
            }

            // Cleared so a pending state is applied only once.
            item.VerticalState = VerticalState.Normal;
            item.VerticalStateOffset = 0;

            if (itemHasStateRuledByOtherElement)
            {
                // The inherited state is left set with a zero offset.
                item.VerticalState = VerticalState.MoveToTopOfNextPage;
            }
            else
            {
                // An item starting exactly at the page bottom has nothing on this page, so a move
                // to the top of the next page is computed and applied at once.
                if (RoundedFloat.AreEqual(item.AbsoluteTop, item.CurrentPageBottom))
                {
					item.MoveToTopOfNextPage().ApplyTo(item);
                }
            }
		}

		/// <summary>
		/// Mirrors AdjustItemVerticalPosition along the horizontal axis, using Right, Left,
		/// minSpacesLeft and MoveToLeftOfNextPage.
		/// </summary>
		private void AdjustItemHorizontalPosition(int itemIndex)
		{
			IList<int> items = this.itemsLeft[itemIndex];
			var item = this.items[itemIndex];

			bool itemHasStateRuledByOtherElement = false;

			if (items != null && 0 < items.Count)
			{
				double max = 0;
				foreach (int index in items)
				{
					var e = this.items[index];
					double eRight = e.Right;

					if (HorizontalState.MoveToLeftOfNextPage == e.HorizontalState)
					{
						itemHasStateRuledByOtherElement = true;
					}

					if (RoundedFloat.GreaterThan(eRight, max))
					{
						max = eRight;
					}
				}

				double minSpace = this.minSpacesLeft[itemIndex];
				double minDesiredLeft = max + minSpace;

				// Rights 40 and 55 with a gap of 5 against Left 50 give a move of 10 to the right;
				// a negative result leaves the item in place.
				double offset = minDesiredLeft - item.Left;

				if (RoundedFloat.GreaterThan(offset, 0.0))
				{
					item.Offset(offset, 0.0);
				}
			}

            if (RoundedFloat.NotEqual(item.HorizontalStateOffset, 0.0) || HorizontalState.Normal != item.HorizontalState)
            {
                double stateOffset = 0;
                if (HorizontalState.MoveToLeftOfNextPage == item.HorizontalState)
                {
                    // With page left 0, state offset 20 and absolute left -10, the item moves 30
                    // to the right.
                    double desiredLeft = item.CurrentPageLeft + item.HorizontalStateOffset;
                    if (RoundedFloat.GreaterThan(desiredLeft, item.AbsoluteLeft))
                    {
                        stateOffset = desiredLeft - item.AbsoluteLeft;
                    }
                }
                else
                {
                    stateOffset = item.HorizontalStateOffset;
                }

                if (RoundedFloat.NotEqual(stateOffset, 0.0))
                {
                    item.Offset(stateOffset, 0.0);
                }
            }

            item.HorizontalState = HorizontalState.Normal;
			item.HorizontalStateOffset = 0;

			if (itemHasStateRuledByOtherElement)
			{
                item.HorizontalState = HorizontalState.MoveToLeftOfNextPage;
			}
			else
			{
                // An item starting exactly at the page's right edge is moved to the left of the
                // next page.
                if (RoundedFloat.AreEqual(item.AbsoluteLeft, item.CurrentPageRight))
                {
					item.MoveToLeftOfNextPage().ApplyTo(item);
                }
            }
		}
    }
}
