/*
 * Collects the X and Y edges of all rendering items so the layout info can turn them into
 * worksheet columns and rows. Along the way it computes each item's absolute position from its
 * parent's absolute position. Sections and groups are stacked one after another instead of using
 * their own offsets. CollectLayoutInfo must run before rendering, because RenderingItem.GetRange
 * reads column and row indices from the layout info filled here.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ExcelRendering.LayoutEngine
{
	class TableLayoutEngine
	{
		#region Fields

		TableLayoutInfo layoutInfo;

		#endregion

		#region Properties

		public TableLayoutInfo LayoutInfo
		{
			get
			{
				return this.layoutInfo;
			}
		}

		#endregion

		#region Init

        /// <summary>
        /// Defaults to millimetres with a precision of 0.2 in that unit.
        /// </summary>
        public TableLayoutEngine()
            : this(UnitType.Mm, 0.2f)
		{
		}

        public TableLayoutEngine(UnitType workingUnit, float precision)
		{
			this.layoutInfo = new TableLayoutInfo(workingUnit, precision);
		}

		#endregion

		#region Layout Info

		/// <summary>
		/// Top-level children are stacked vertically. Each one after the first gets its AbsoluteTop
		/// set to the previous child's AbsoluteBottom, while the first keeps the AbsoluteTop set in
		/// its constructor. A Section container also contributes its own four edges.
		/// </summary>
		public TableLayoutInfo CollectLayoutInfo(RenderingItemContainer itemContainer)
		{
			RenderingItem item = null;
			if (itemContainer is Section)
			{
				this.layoutInfo.AddX(itemContainer.AbsoluteLeft);
				this.layoutInfo.AddX(itemContainer.AbsoluteRight);
				this.layoutInfo.AddY(itemContainer.AbsoluteTop);
				this.layoutInfo.AddY(itemContainer.AbsoluteBottom);
			}

			foreach (RenderingItem curItem in itemContainer.Items)
			{
				if (item != null)
				{
					curItem.AbsoluteTop = item.AbsoluteBottom;
				}

				this.CollectLayoutInfoRecursive(curItem);

				item = curItem;
			}

			return this.layoutInfo;
		}
		private void CollectLayoutInfoRecursive(RenderingItem renderingItem)
		{
			if (renderingItem != null)
			{
			    // A group adds no edges of its own; only the items inside it define grid lines.
			    if (!(renderingItem is Group))
			    {
			        this.layoutInfo.AddX(renderingItem.AbsoluteLeft);
			        this.layoutInfo.AddX(renderingItem.AbsoluteRight);
			        this.layoutInfo.AddY(renderingItem.AbsoluteTop);
			        this.layoutInfo.AddY(renderingItem.AbsoluteBottom);
			    }

			    if (renderingItem is RenderingItemContainer)
				{
					RenderingItemContainer container = (RenderingItemContainer)renderingItem;

					// Running total of the heights of the Section and Group children already
					// placed in this container. It is added to later children so those blocks
					// follow one another.
					Unit heightOffset = Unit.Empty;

					foreach (RenderingItem curItem in container.Items)
					{
						// Sections and groups have an empty Top, set in the RenderingItem
						// constructor, so their position comes only from heightOffset. For
						// example, two sections 10 mm and 20 mm high in one container start at the
						// container top and at 10 mm below it.
						curItem.AbsoluteTop = container.AbsoluteTop + curItem.Top + heightOffset;
						curItem.AbsoluteLeft = container.AbsoluteLeft + curItem.Left;

						this.CollectLayoutInfoRecursive(curItem);

						if (curItem is Section || curItem is Group)
						{
							// Height is read after the recursive call, so for a container it
							// already reflects its children.
							heightOffset += curItem.Height;
						}
					}
				}
			}
		}

		#endregion
	}
}
