/*
 * Builds the rendering items for a layout element's direct children, in child order. Page sections
 * are skipped, and every other child goes through RenderingItemFactory; a null result leaves that
 * child out.
 */
namespace Telerik.Reporting.ExcelRendering
{
    using Telerik.Reporting.Processing;

    /// <summary>
    /// Specialized collection that holds items with specific sorting.
    /// </summary>
    internal class RenderingItemCollection : System.Collections.ObjectModel.Collection<RenderingItem>
    {
        /// <summary>
        /// An element that is not a container yields an empty collection.
        /// </summary>
        public RenderingItemCollection(Telerik.Reporting.Processing.LayoutElement layoutElement)
        {
            ILayoutElementContainer container = layoutElement as ILayoutElementContainer;
            if (container != null)
            {
                foreach (LayoutElement element in container.Children)
                {
                    this.AddItem(element);
                }
            }
        }

        private void AddItem(LayoutElement processingElement)
        {
            if(processingElement is PageSection)
            {
                return;
            }

            RenderingItem renderingItem = RenderingItemFactory.CreateItem(processingElement);
            if (renderingItem != null)
            {
                this.Add(renderingItem);
            }
        }
    }
}
