/*
 * Paging element for a nested report item whose content is paged through a SingleItemPager holding
 * its first child; with no children, the base calculation is used. Content is built from a new
 * InitializationContext that carries over only ReservedSpace. Keep-together first tries keeping
 * the whole item together, horizontally always and vertically only when the source's KeepTogether
 * is set, and otherwise tries keeping it with its first child.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
	/// <summary>
	/// This class represents a declarative Report that is contatined by another.
	/// </summary>
	internal class SubReport : ReportItem
	{
		private bool ShouldKeepTogether
		{
			get
			{
				return ((Processing.SubReport)Source).KeepTogether;
			}
		}

		/// <summary>
		/// Instantiate an instance of the <see cref="Telerik.Reporting.Paging.SubReport"/> class.
		/// </summary>
		/// <param name="source">The corresponding Processing-SubReport instance.</param>
        /// <param name="parent">The paging element instance that directly containts this instance.</param>
		/// <param name="composition">The page composition.</param>
		public SubReport(Processing.ProcessingElement source, PagingElementBase parent, IComposition composition)
			: base(source, parent, composition)
		{
		}

		#region Overrides.

		protected override void CreateContent(InitializationContext initContext)
		{
			// Every other setting of the parent's context is replaced by the defaults of a new
			// InitializationContext.
			base.CreateContent(new InitializationContext
                                   {
                                       ReservedSpace = initContext.ReservedSpace
                                   });
		}

		protected override double CalculateContent(Orientation orientation)
		{
			// Only items[0] is handed to the pager, with offsets taken inside the padding.
			if (this.items.Count > 0)
			{
                double offset;
                double parentReservedBefore;
                double parentReservedAfter;
                if (orientation == Orientation.Vertical)
                {
                    offset = this.AbsoluteTop + this.PadTop;
                    parentReservedBefore = this.ReservedTopSpace;
                    parentReservedAfter = this.ReservedBottomSpace;
                }
                else
                {
                    offset = this.AbsoluteLeft + this.PadLeft;
                    parentReservedBefore = this.ReservedLeftSpace;
                    parentReservedAfter = this.ReservedRightSpace;
                }
                
                var item = (PagingElement)this.items[0];
                // A new pager on every call, so no pager state carries over between pages.
                var pager = new SingleItemPager(item);
                return pager.CalculateContent(orientation, offset,
                                              parentReservedBefore, parentReservedAfter);

            }
			return base.CalculateContent(orientation);
		}

        /// <summary>
        /// A null from the whole-item check falls through to KeepTogetherWithFirstChild.
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            Adjustment measure = null;
            if (orientation == Orientation.Horizontal
                || this.ShouldKeepTogether)
            {
                measure = base.KeepTogether(orientation);
            }

            if (null == measure)
            {
                measure = this.KeepTogetherWithFirstChild(orientation);
            }
            return measure;
        }
		#endregion
	}
}
