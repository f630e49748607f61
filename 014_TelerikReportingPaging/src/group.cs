/*
 * Lays out one report group for paging. It builds child paging elements from the group's
 * processing children, stacks them vertically, inserts page breaks between them, and computes how
 * much content must stay together where the group starts. Header and footer sections marked to
 * print on every page become repeating sections. During paging, CalculateElement records how far
 * to shift these sections onto the current page, and AddChildrenToPage applies that shift around
 * the base rendering and then undoes it. Space reserved for the repeating sections is passed down
 * to children through InitializationContext and accumulates in the vertical reserved spaces.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    class Group : PagingElement, IGroupItem, IContainer
	{
		/// <summary>
		/// Child element built from the header that prints on every page; it is null when there is
		/// no such header or when it was dropped for lack of room.
		/// </summary>
		GroupSection repeatingHeader;
		GroupSection repeatingFooter;
		/// <summary>
		/// Vertical shift that moves a repeating section onto the current page. It is computed in
		/// CalculateElement and applied only temporarily in AddChildrenToPage.
		/// </summary>
		double fixedHeaderVertOffset;
		double fixedFooterVertOffset;
		GroupKeepTogether groupKeepTogether;
        /// <summary>
        /// Height that must fit below the group's top for the group to start on a page: the
        /// repeating header and footer, plus the content before the starting child, plus that
        /// child's own minimum.
        /// </summary>
        double minKeepTogetherHeight;
        /// <summary>
        /// Extra top and bottom space from an enclosing group's repeating sections, taken from
        /// InitializationContext in InitOverride.
        /// </summary>
        double reservedTop;
        double reservedBottom;

        public double MinKeepTogetherHeight
        {
            get { return this.minKeepTogetherHeight; }
        }

		public GroupKeepTogether GroupKeepTogether
        {
            get { return this.groupKeepTogether; }
        }

        /// <summary>
        /// A group never repeats on every page, so the PageBreak scans of an enclosing group stop
        /// at it.
        /// </summary>
        bool IGroupItem.PrintOnEveryPage { get { return false; } }

		/// <summary>
		/// Width is the report's width minus its left and right padding; setting it widens the
		/// report by that same padding.
		/// </summary>
		public override double Width
		{
			get
			{
				PagingElementBase parent = this.Report;
				return parent.Width - (parent.PadLeft + parent.PadRight);
			}

			set
			{
				PagingElementBase parent = this.Report;
				parent.Width = value + (parent.PadLeft + parent.PadRight);
			}
		}

		/// <summary>
		/// Break flags are taken from the edges of the group. Scanning forward, Before flags are
		/// collected from repeating sections up to and including the first non-repeating item;
		/// scanning backward, After flags are collected the same way. For example, items [repeating
		/// header, detail with Before] give Before.
		/// </summary>
		public override Telerik.Reporting.PageBreak PageBreak
		{
			get
			{
				Telerik.Reporting.PageBreak result = Telerik.Reporting.PageBreak.None;

				for (int i = 0; i < this.Items.Count; i++)
				{
					IGroupItem item = this.Items[i] as IGroupItem;

					if ((item.PageBreak & Telerik.Reporting.PageBreak.Before) != Telerik.Reporting.PageBreak.None)
					{
						result |= Telerik.Reporting.PageBreak.Before;
					}

					if (item.PrintOnEveryPage == false)
					{
						break;
					}
				}

				for (int i = this.Items.Count - 1; i >= 0; i--)
				{
					IGroupItem item = this.Items[i] as IGroupItem;

					if ((item.PageBreak & Telerik.Reporting.PageBreak.After) != Telerik.Reporting.PageBreak.None)
					{
						result |= Telerik.Reporting.PageBreak.After;
					}

					if (item.PrintOnEveryPage == false)
					{
						break;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// True when the page top lies strictly inside the group's span, meaning the group began on
		/// an earlier page and the header must be shown again here.
		/// </summary>
		bool HasRepeatingHeaderOnCurrentPage
		{
			get 
			{
				return repeatingHeader != null 
                    && RoundedFloat.LessThan(this.AbsoluteTop, CurrentPageTop) 
                    && RoundedFloat.LessThan(CurrentPageTop, this.AbsoluteBottom);
			}
		}

		/// <summary>
		/// True when the page bottom cuts through the group, meaning the group continues past this
		/// page and the footer must be shown here.
		/// </summary>
		bool HasRepeatingFooterOnCurrentPage
		{
			get 
			{
                return repeatingFooter != null 
                    && RoundedFloat.LessThan(this.AbsoluteTop, CurrentPageBottom) 
                    && RoundedFloat.LessThan(CurrentPageBottom, this.AbsoluteBottom);
			}
		}

		public Group(ProcessingElement source, PagingElementBase parent, IComposition composition)
			: base(source, parent, composition)
		{ }

        protected override void BeginCalculate(Orientation orientation)
		{
			base.BeginCalculate(orientation);
            this.Composition.PagingBehaviors.GroupBeginCalculateBehavior.BeginCalculate(this, orientation);
		}

		/// <summary>
		/// Example: the page bottom is at 250, the group top at 200, and the minimum is 80. Since
		/// 250 &lt; 280, the group moves when a full page (height of at least 80) can hold the
		/// minimum. When no page can hold it, the group still moves unless keep-together is None.
		/// </summary>
		protected override Adjustment KeepTogether(Orientation orientation)
		{
			if (Orientation.Vertical == orientation)
			{
				double currentPageTop = CurrentPageTop;
				double currentPageBottom = CurrentPageBottom;
				double currentPageHeight = currentPageBottom - currentPageTop;

                if (RoundedFloat.LessThan(currentPageBottom, this.AbsoluteTop + this.minKeepTogetherHeight))
				{
					if (RoundedFloat.GreaterOrEqual(currentPageHeight, this.minKeepTogetherHeight))
					{
						return MoveToTopOfNextPage();
					}
					else if (this.groupKeepTogether != GroupKeepTogether.None)
					{
						return MoveToTopOfNextPage();
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Children are positioned by a StackPager anchored inside the padding, bounded by the
		/// reserved spaces on both sides of the orientation.
		/// </summary>
		protected override double CalculateContent(Orientation orientation)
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

			StackPager pager = new StackPager(this);
			return pager.CalculateContent(orientation, anchorPos, minSpace, maxSpace);
		}

		/// <summary>
		/// After the base calculation, the vertical pass resets both offsets so they are recomputed
		/// for the current page.
		/// </summary>
		protected override void CalculateElement(Orientation orientation, double maxDistance)
		{
			base.CalculateElement(orientation, maxDistance);

            if (orientation == Orientation.Vertical)
			{
				fixedHeaderVertOffset = 0;
				fixedFooterVertOffset = 0;
                
				if (HasRepeatingHeaderOnCurrentPage)
				{
					// Offset that carries the header from its laid-out position to the top of the
					// current page.
					fixedHeaderVertOffset = CurrentPageTop - repeatingHeader.AbsoluteTop;
				}

				if (HasRepeatingFooterOnCurrentPage)
				{
					// The footer goes to the composition's current vertical position, and
					// advancing that position by the footer height keeps the following content
					// below it.
					fixedFooterVertOffset = Composition.CurrentTop + Composition.CurrentVertPosition - repeatingFooter.AbsoluteTop;
					Composition.CurrentVertPosition += repeatingFooter.Height;
				}
			}
		}

		/// <summary>
		/// Stores the reserved space passed by the parent. A group set to None inherits FirstDetail
		/// when its parent passes FirstDetail.
		/// </summary>
		protected override void InitOverride(InitializationContext initContext)
		{
			reservedTop = initContext.ReservedTop;
			reservedBottom = initContext.ReservedBottom;

			Processing.Group source = (Processing.Group)Source;
			this.groupKeepTogether = source.GroupKeepTogether;

			if (GroupKeepTogether.None == this.groupKeepTogether
				&& GroupKeepTogether.FirstDetail == initContext.ParentGroupKeepTogether)
			{
                this.groupKeepTogether = GroupKeepTogether.FirstDetail;
			}
		}

		/// <summary>
		/// Adds this group's reserved top and bottom to the parent's values, so nested groups
		/// accumulate the heights of repeating headers and footers.
		/// </summary>
		protected override void InitVerticalSpaces(double parentReservedTop, double parentReservedBottom)
		{
			base.InitVerticalSpaces(parentReservedTop + reservedTop, parentReservedBottom + reservedBottom);
		}

		/// <summary>
		/// Only a visible section flagged PrintOnEveryPage qualifies; any other section gives null.
		/// </summary>
		static Processing.GroupSection GetPrintOnEveryPageSection(Processing.GroupSection section)
		{
			if (section != null && section.Measurements.Visible && section.PrintOnEveryPage)
				return section;
			return null;
		}

		protected override void CreateContent(InitializationContext initContext)
		{
			Processing.Group source = (Processing.Group)Source;
			Processing.GroupSection repHeaderSource = GetPrintOnEveryPageSection(source.GroupHeader);
			Processing.GroupSection repFooterSource = GetPrintOnEveryPageSection(source.GroupFooter);

			double repHeaderHeight = repHeaderSource != null ? repHeaderSource.Measurements.Height : 0;
			double repFooterHeight = repFooterSource != null ? repFooterSource.Measurements.Height : 0;

			// Repetition is dropped when the client height minus the reserved space is no more
			// than both sections together. Example: client 100, reserved 20, header 50 plus footer
			// 30 gives 80 <= 80, so neither section repeats.
			double clientHeight = Composition.Context.ClientHeight - initContext.ReservedSpace;

			if (RoundedFloat.LessOrEqual(clientHeight, repHeaderHeight + repFooterHeight))
			{
				repHeaderHeight = 0;
				repFooterHeight = 0;
				repHeaderSource = null;
				repFooterSource = null;
			}

			double elementTop = 0;
			
			List<LayoutElement> sources = new List<LayoutElement>(((ILayoutElementContainer)Source).Children);

			// First child that is not the repeating header; with keep-together None, breaking
			// starts at it.
			LayoutElement firstChildSource = null;
			for (int i = 0; i < sources.Count; i++)
			{
				LayoutElement item = sources[i];
				if (!System.Object.ReferenceEquals(item, repHeaderSource))
				{
					firstChildSource = item;
					break;
				}
			}

			// Last child that is not the repeating footer; no After break is allowed after it.
			LayoutElement lastChildSource = null;
			for (int i = sources.Count - 1; i >= 0; i--)
			{
				LayoutElement item = sources[i];
				if (!System.Object.ReferenceEquals(item, repFooterSource))
				{
					lastChildSource = item;
					break;
				}
			}

			LayoutElement firstSectionWithGroups = null;

			// Picks the child at which page breaks become allowed. None starts at the first
			// content child, and FirstDetail starts at the first detail section or nested group.
			// All never starts, so no breaks are inserted and every content child counts toward
			// the minimum. Any other value throws.
			switch (this.groupKeepTogether)
			{
				case GroupKeepTogether.None:
					firstSectionWithGroups = firstChildSource;
					break;
                case GroupKeepTogether.FirstDetail:
					for (int i = 0; i < sources.Count; i++)
					{
						LayoutElement item = sources[i];
                        if (item is Processing.DetailSection || item is Telerik.Reporting.Processing.Group)
						{
							firstSectionWithGroups = item;
							break;
						}
					}
					break;
				case GroupKeepTogether.All:
					break;
				default:
					throw new NotImplementedException();
			}

			bool currentSectionIsFirstWithGroups = false;
			bool started = false;

			double minKeepTogetherHeight = repHeaderHeight + repFooterHeight;

			// Repeating header children reserve the footer height below them, repeating footers
			// reserve the header height above, and every other child reserves both. Before the
			// starting child, child heights add to the minimum. Before breaks are allowed only for
			// children after the starting one, and After breaks for the starting child and later
			// ones, except the last.
			for (int i = 0; i < sources.Count; i++)
			{
				currentSectionIsFirstWithGroups = false;

				LayoutElement source2 = sources[i];
				Telerik.Reporting.PageBreak allowedPageBreak = Telerik.Reporting.PageBreak.None;
				InitializationContext childContext = new InitializationContext { ReservedSpace = initContext.ReservedSpace };
				if (object.ReferenceEquals(source2, repHeaderSource))
				{
					childContext.ReservedSpace += repFooterHeight;
					childContext.ReservedBottom = repFooterHeight;
				}
				else if (object.ReferenceEquals(source2, repFooterSource))
				{
					childContext.ReservedSpace += repHeaderHeight;
					childContext.ReservedTop = repHeaderHeight;
				}
				else
				{
					childContext.ReservedSpace += repHeaderHeight + repFooterHeight;
					childContext.ReservedTop = repHeaderHeight;
					childContext.ReservedBottom = repFooterHeight;

					if (started)
					{
						allowedPageBreak |= Telerik.Reporting.PageBreak.Before;
					}

					currentSectionIsFirstWithGroups = object.ReferenceEquals(source2, firstSectionWithGroups);

					if (currentSectionIsFirstWithGroups)
					{
						started = true;
						// Only the starting child inherits this group's keep-together mode; its
						// own minimum is added once it is built.
						childContext.ParentGroupKeepTogether = this.groupKeepTogether;
					}

					if (false == started)
					{
						minKeepTogetherHeight += source2.Measurements.Height;
					}

					if (started && false == object.ReferenceEquals(source2, lastChildSource))
					{
						allowedPageBreak |= Telerik.Reporting.PageBreak.After;
					}
				}

                // Building the child can set childContext.MinKeepTogetherHeight, which is read
                // below for the starting child.
                PagingElementBase child = AddNext(Composition.CreateElement(source2, this, childContext), allowedPageBreak, childContext, ref elementTop);

                if (object.ReferenceEquals(source2, repHeaderSource))
                {
                    this.repeatingHeader = (GroupSection)child;
                }
                else if (object.ReferenceEquals(source2, repFooterSource))
                {
                    this.repeatingFooter = (GroupSection)child;
                }

				if (currentSectionIsFirstWithGroups)
				{
					minKeepTogetherHeight += childContext.MinKeepTogetherHeight;
				}
			}

			// The minimum is reported to the parent through initContext and kept for KeepTogether.
			initContext.MinKeepTogetherHeight = minKeepTogetherHeight;
            this.minKeepTogetherHeight = minKeepTogetherHeight;            
		}

		/// <summary>
		/// Places the element at top and advances top by its height. A break is inserted on a side
		/// only when both the allowed flags and the element's own PageBreak include that side.
		/// </summary>
		PagingElementBase AddNext(PagingElementBase element, Telerik.Reporting.PageBreak allowed, InitializationContext initContext, ref double top)
		{
			if ((allowed & Telerik.Reporting.PageBreak.Before) != Telerik.Reporting.PageBreak.None
				&& (element.PageBreak & Telerik.Reporting.PageBreak.Before) != Telerik.Reporting.PageBreak.None)
			{
				AddPageBreak(initContext, ref top);
			}

			element.Top = top;
			top += element.Height;
			Items.Add(element);            

			if ((allowed & Telerik.Reporting.PageBreak.After) != Telerik.Reporting.PageBreak.None
				&& (element.PageBreak & Telerik.Reporting.PageBreak.After) != Telerik.Reporting.PageBreak.None)
			{
				AddPageBreak(initContext, ref top);
			}

			return element;
		}

		/// <summary>
		/// Nothing is added when the last item is already a page break, so an After request
		/// followed by a Before request yields one break. The break is added through AddNext with
		/// nothing allowed, so it adds no further breaks.
		/// </summary>
		void AddPageBreak(InitializationContext initContext, ref double top)
		{
			int itemsCount = Items.Count;

			if (itemsCount > 0 && Items[itemsCount - 1] is PageBreak)
			{
				return;
			}

			PageBreak pageBreak = new PageBreak(this, Composition, initContext);
			AddNext(pageBreak, Telerik.Reporting.PageBreak.None, initContext, ref top);
		}

		/// <summary>
		/// Repeating sections are shifted onto the current page only for the base rendering, then
		/// shifted back so their laid-out positions stay the same for later pages.
		/// </summary>
		protected override void AddChildrenToPage(RectangleRF clip)
		{
			if (repeatingHeader != null)
			{
				repeatingHeader.Offset(0, fixedHeaderVertOffset);
			}

			if (repeatingFooter != null)
			{
				repeatingFooter.Offset(0, fixedFooterVertOffset);
			}

			base.AddChildrenToPage(clip);

			if (repeatingHeader != null)
			{
				repeatingHeader.Offset(0, -fixedHeaderVertOffset);
			}

			if (repeatingFooter != null)
			{
				repeatingFooter.Offset(0, -fixedFooterVertOffset);
			}
		}
	}
}
