/*
 * Stack pager that measures the gap between two stacked items from their source measurements, so
 * their original spacing is preserved.
 */
namespace Telerik.Reporting.Paging
{
    class StackPagerPreservingSpace : StackPager
    {
        public StackPagerPreservingSpace(IContainer owner)
			: base(owner)
		{
		}

		/// <summary>
		/// The gap is the lower item's source top minus the upper item's source bottom; a top of 50
		/// and a bottom of 40 give 10. If either item has no source, the base offset is used.
		/// </summary>
		protected override double GetOriginalOffset(PagingElementBase lowerItem, PagingElementBase upperItem)
		{
			Processing.VisualElement lowerItemElement = lowerItem.Source;
			Processing.VisualElement upperItemElement = upperItem.Source;

			if (lowerItemElement != null && upperItemElement != null)
			{
				return lowerItemElement.Measurements.Top - upperItemElement.Measurements.Bottom;
			}
			else
			{
				return base.GetOriginalOffset(lowerItem, upperItem);
			}
		}
    }
}
