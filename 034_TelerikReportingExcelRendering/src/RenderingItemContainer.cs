/*
 * Gives rendering items children and resolves overlaps among them. AdjustItemsPosition sorts
 * siblings top-to-bottom, pushes any later sibling that overlaps an earlier one below it, and then
 * restores the original gaps through RenderingItem.AdjustPosition. It recurses into nested
 * containers. Rendering clips each child to the container's top-left corner and skips children
 * lying entirely above or left of it. RenderingSectionContainer measures its height as the sum of
 * its children's heights.
 */
using System.Collections.Generic;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ExcelRendering
{
	class RenderingItemContainer : RenderingItem
	{
		#region Fields

		RenderingItemCollection items;

		#endregion

		#region Properties

		/// <summary>
		/// Off by default; Section turns it on so only section children are repositioned, though
		/// recursion still reaches nested containers.
		/// </summary>
		public virtual bool ShouldAdjustItems
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The height grows to the lowest child bottom. Bottom is relative, so this assumes child
		/// positions are relative to this container.
		/// </summary>
		public override Unit Height
		{
			get
			{
                Unit height = base.Height;
				if (this.Items != null)
				{
					foreach (RenderingItem item in this.Items)
					{
						if (item.Bottom > height)
						{
							height = item.Bottom;
						}
					}
				}

				return height;
			}
		}
		public override Unit Width
		{
			get
			{
                Unit width = base.Width;
				if (this.Items != null)
				{
					foreach (RenderingItem item in this.Items)
					{
						if (item.Right > width)
						{
							width = item.Right;
						}
					}
				}

				return width;
			}
		}

		public RenderingItemCollection Items
		{
			get
			{
				return this.items;
			}
		}

		#endregion

		#region Init

		public RenderingItemContainer(ProcessingElement processingElement)
			: base(processingElement)
		{
			this.items = new RenderingItemCollection(processingElement);
		}

		#endregion

		#region Render

		/// <summary>
		/// Returns false for a child lying entirely above or left of the container. A child that
		/// starts above or left is clipped so it starts at the container edge. For example, with a
		/// container AbsoluteTop of 50 mm, a child from 45 to 60 mm becomes 10 mm high at 50 mm,
		/// with Top 0.
		/// </summary>
		private bool AdjustItemForRendering(RenderingItem renderingItem)
		{
			if (renderingItem.AbsoluteBottom < this.AbsoluteTop ||
				renderingItem.AbsoluteRight < this.AbsoluteLeft)
			{
				return false;
			}

			if (renderingItem.AbsoluteTop < this.AbsoluteTop)
			{
				// Height is set before AbsoluteTop changes, because AbsoluteBottom is computed
				// from the old AbsoluteTop.
				renderingItem.Height = renderingItem.AbsoluteBottom - this.AbsoluteTop;
				renderingItem.AbsoluteTop = this.AbsoluteTop;
				renderingItem.Top = Unit.Point(0);
			}
			if (renderingItem.AbsoluteLeft < this.AbsoluteLeft)
			{
				renderingItem.Width = renderingItem.AbsoluteRight - this.AbsoluteLeft;
				renderingItem.AbsoluteLeft = this.AbsoluteLeft;
				renderingItem.Left = Unit.Point(0);
			}

			return true;
		}

		protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			foreach (RenderingItem item in this.Items)
			{
				if (this.AdjustItemForRendering(item))
				{
					item.Render(worksheet, layoutInfo);
				}
			}
		}

		#endregion
		
		#region PositionAdjustment

		/// <summary>
		/// Two boxes collide only when they overlap by more than the precision on both axes,
		/// measured in the working unit. With a precision of 0.2 mm, a 0.1 mm overlap or touching
		/// edges are not a collision.
		/// </summary>
		private static bool Intersects(RectangleU rect1, RectangleU rect2, UnitType workingUnit, float precision)
		{
            Unit right1 = rect1.Right - rect2.Left;
            if (right1.ChangeType(workingUnit).Value > precision)
			{
                Unit right2 = rect2.Right - rect1.Left;
                if (right2.ChangeType(workingUnit).Value > precision)
				{
                    Unit bottom1 = rect1.Bottom - rect2.Top;
                    if (bottom1.ChangeType(workingUnit).Value > precision)
					{
                        Unit bottom2 = rect2.Bottom - rect1.Top;
                        if (bottom2.ChangeType(workingUnit).Value > precision)
						{
							return true;
						}
					}
				}
			}

			return false;
		}
		public virtual void AdjustItemsPosition(UnitType workingUnit, float precision)
		{
            // A sorted copy is used so that the order of Items, and so the render order, is not
            // changed.
            var items = new List<RenderingItem>();
			if (this.ShouldAdjustItems)
			{
				foreach (RenderingItem item in this.Items)
				{
					items.Add(item);
				}
				items.Sort(LRTBComparer);

				foreach (RenderingItem item in items)
				{
					// Gaps are computed once, from original positions, before any item moves.
					item.CalcMinDistances(items);
				}

				for (int i = 0; i < items.Count - 1; i++)
				{
					bool hasCollision = false;
					for (int j = i + 1; j < items.Count; j++)
					{
						RenderingItem item = items[i];
						RenderingItem itemToAdjsut = items[j];

						if (Intersects(item.Bounds, itemToAdjsut.Bounds, workingUnit, precision))
						{
							// The later item is placed directly under the earlier one; its gaps to
							// other items are then restored by AdjustPosition.
							itemToAdjsut.Top = item.Bottom;

							hasCollision = true;
						}
					}

					if (hasCollision)
					{
						// After a collision the full AdjustPosition pass is repeated once for each
						// remaining item, so moves can propagate down chains of items.
						for (int j = i + 1; j < items.Count; j++)
						{
							foreach (RenderingItem item in items)
							{
								item.AdjustPosition();
							}
						}
					}
				}
			}

			// Nested containers are adjusted even when this one has ShouldAdjustItems off.
			foreach (RenderingItem item in this.Items)
			{
				if (item is RenderingItemContainer)
				{
					(item as RenderingItemContainer).AdjustItemsPosition(workingUnit, precision);
				}
			}
		}
		/// <summary>
		/// Orders by Top, then by Left when tops are equal. It uses relative positions, which are
		/// empty for sections and groups.
		/// </summary>
		internal static int LRTBComparer(RenderingItem item1, RenderingItem item2)
		{
			if (item1.Top == item2.Top)
			{
				if (item1.Left < item2.Left)
				{
					return -1;
				}
				if (item1.Left > item2.Left)
				{
					return 1;
				}

				return 0;
			}

			if (item1.Top < item2.Top)
			{
				return -1;
			}
			
			return 1;
		}


		#endregion
	}

	class RenderingSectionContainer : RenderingItemContainer
	{
		// the height of the section is the sum of the heights
		// of all its items
		public override Unit Height
		{
			get
			{
                Unit height = Unit.Empty;
				if (this.Items != null)
				{
					foreach (RenderingItem item in this.Items)
					{
						height += item.Height;
					}
				}

				return height;
			}
		}

		public RenderingSectionContainer(ProcessingElement processingElement)
			: base(processingElement)
		{
		}
	}
}
