/*
 * Renders an HTML text box into a worksheet range as plain text. The HTML tree is flattened to
 * plain text, so inline markup is not carried into the cell. Font, colour, alignment, wrapping and
 * reading direction are then copied from the item's raw style. All cell work happens in
 * RenderInternal, after the base Render has chosen the range and applied background and borders.
 */
using System;
using System.Text;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.HtmlEngine;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;
using System.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	class HtmlTextBox : RenderingItem
	{
		#region Fields

		private Telerik.Reporting.Processing.HtmlTextBox textBoxItem;

		#endregion

		#region Props

		private bool CanGrow
		{
			get
			{
				return this.textBoxItem.CanGrow;
			}
		}
		private bool CanShrink
		{
			get
			{
				return this.textBoxItem.CanShrink;
			}
		}

		/// <summary>
		/// Walks the root HTML node and appends its plain text. With no root node the cell gets an
		/// empty string.
		/// </summary>
		public string Text
		{
			get 
			{
				HtmlNode node = this.textBoxItem.RootHtmlNode;
				if (node != null)
				{

					StringBuilder ret = new StringBuilder();
					node.GetPlainText(ret);
					return ret.ToString();
				}

				return "";
			}
		}
		private System.Drawing.Color Color
		{
			get
			{
				return this.textBoxItem.StyleRaw.Color;
			}
		}

        #endregion

        #region Init

        /// <summary>
        /// A direct cast, so constructing this from any other element type throws instead of
        /// leaving the field null.
        /// </summary>
        public HtmlTextBox(ProcessingElement processingElement)
			: base(processingElement)
		{
			this.textBoxItem = (Telerik.Reporting.Processing.HtmlTextBox)processingElement;
		}

		#endregion

		#region Render
		
		protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			if (this.textBoxItem != null && this.Range != null)
			{
				// Cells are merged only when the item covers more than one column or row, so a
				// single-cell item is left unmerged.
				if (this.Range.ColSpan > 1 || this.Range.RowSpan > 1)
				{
					this.Range.Merged = true;
				}

				this.Range.Value = this.Text;

				// The GDI font exists only to pass font settings to the range and is disposed
				// right after.
				using (System.Drawing.Font font = this.textBoxItem.StyleRaw.Font.ToGdiFont())
				{
					this.Range.ApplyFont(font);
				}

				this.Range.Color = this.Color;
				this.Range.VerticalAlignment = GetVAlignment(this.textBoxItem.StyleRaw.VerticalAlign);
				// Passes the item's right-to-left flag, so Left and Right text alignment are
				// swapped for right-to-left boxes.
				this.Range.HorizontalAlignment = GetHAlignment(this.textBoxItem.StyleRaw.TextAlign, this.textBoxItem.RightToLeft);
				// Wrapping is always on, so long text stays inside the item's cell block.
				this.Range.TextWrap = true;
				this.Range.RTL = this.textBoxItem.RightToLeft;
			}
		}
		#endregion
	}
}
