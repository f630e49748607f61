/*
 * Keeps page elements in insertion order and replays each one to a page handler in that order;
 * ClearElements empties the layer.
 */
namespace Telerik.Reporting.Paging
{
	using System.Collections.Generic;
    class PageElementLayer
    {
		readonly ICollection<IPageElement> elements;

		public PageElementLayer()
		{
			this.elements = new List<IPageElement>();
		}

		public void AddElement(IPageElement element)
		{
			this.elements.Add(element);
		}

		public void AddToPage(IPageHandler handler)
		{
			foreach (IPageElement element in this.elements)
			{
				element.AddToPage(handler);
			}
		}

		public void ClearElements()
		{
			elements.Clear();
		}
    }
}
