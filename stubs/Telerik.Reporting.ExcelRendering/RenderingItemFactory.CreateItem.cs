// Stand-in for the Excel renderer's missing item factory method (RenderingItemFactory.CreateItem),
// compiled into the Excel rendering part: makes the rendering item for a processed element by its type.
namespace Telerik.Reporting.ExcelRendering
{
    using Telerik.Reporting.Processing;

    internal static partial class RenderingItemFactory
    {
        /// <summary>
        /// The rendering item of the element, or null for an element with no size or of a type that
        /// the Excel output leaves out.
        /// </summary>
        public static RenderingItem CreateItem(LayoutElement item)
        {
            if (!ItemVisible(item))
            {
                return null;
            }

            if (item is Processing.ReportSectionBase)
            {
                return new Section((Processing.ReportSectionBase)item);
            }
            if (item is Processing.Group)
            {
                return new Group((ProcessingElement)item);
            }
            if (item is Processing.SubReport)
            {
                return new SubReport((ProcessingElement)item);
            }
            if (item is Processing.Table)
            {
                return new Table((ProcessingElement)item);
            }
            if (item is Processing.Panel)
            {
                return new Panel((ProcessingElement)item);
            }
            if (item is Processing.CheckBox)
            {
                return new CheckBox((Processing.CheckBox)item);
            }
            if (item is Processing.HtmlTextBox)
            {
                return new HtmlTextBox((ProcessingElement)item);
            }
            if (item is Processing.TextBox)
            {
                return new TextBox((ProcessingElement)item);
            }
            if (item is Processing.PictureBox)
            {
                return new PictureBox((ProcessingElement)item);
            }
            if (item is Processing.Chart)
            {
                return new Chart((ProcessingElement)item);
            }
            if (item is Processing.Shape)
            {
                return new Shape((ProcessingElement)item);
            }
            if (item is Processing.Barcode)
            {
                return new Barcode((ProcessingElement)item);
            }
            return null;
        }
    }
}
