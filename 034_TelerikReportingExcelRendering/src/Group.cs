/*
 * Sizes and renders a group as a container of rendering items, each drawn in list order onto the
 * same worksheet and layout info; the group's height is the sum of its items' heights and its
 * width is the first item's width.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ExcelRendering
{
    class Group : RenderingSectionContainer
    {        

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        /// <param name="processingElement">The corresponding <see cref="ProcessingElement"/></param>
        public Group(ProcessingElement processingElement)
            :
            base(processingElement)
        {           
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Hands the same worksheet and layout info to every child in turn; the group itself writes
        /// nothing to the sheet.
        /// </summary>
        protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
        {
            foreach (RenderingItem item in Items)
            {
                item.Render(worksheet, layoutInfo);
            }
        }

        #endregion

        public override Unit Height
        {
            get 
            {
                // A null or empty Items list returns Unit.Empty; otherwise heights add up, so
                // children of 10 mm and 15 mm give 25 mm.
                Unit value = Unit.Empty;
                if (this.Items != null)
                {
                    foreach (RenderingItem item in this.Items)
                    {
                        value += item.Height;
                    }
                }
                return value;
            }
        }

        public override Unit Width
        {
            get 
            {
                Unit value = Unit.Empty;
                // Only the first item's width is used; wider or narrower later items never change
                // the result.
                if (this.Items != null && this.Items.Count > 0)
                {
                    value = this.Items[0].Width;
                }
                return value;
            }
        }
    }
}
