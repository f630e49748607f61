/*
 * Turns an HTML anchor element into a navigate-to-URL action that covers the element's client
 * area. The href and target attributes are found by case-insensitive name. No action is added when
 * href is empty. The area is trimmed by the page clip when one is given.
 */
using Telerik.Reporting.Paging;
namespace Telerik.Reporting.Writing
{
	using System;
	using System.Drawing;
	using Telerik.Reporting.Drawing;
	using Telerik.Reporting.Processing;

	internal class HtmlAnchorWriter : ContentItemWriter
	{
		protected override void WriteContent(DocumentWriter writer, VisualElement element, 
											 ElementPageInfo pageInfo, IPageClip pageClip)
		{
			HtmlElement htmlElement = (HtmlElement)element;
			string href = "";
			string target = "";
			// If several keys differ only in case, the last one enumerated wins.
			foreach (string key in htmlElement.Attributes.Keys)
			{
				if (string.Compare(key, "href", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					href = htmlElement.Attributes[key];
				}
				else if (string.Compare(key, "target", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					target = htmlElement.Attributes[key];
				}
			}

			// A missing href adds no action. A missing target is passed on as an empty string.
			if (!String.IsNullOrEmpty(href))
			{
				RectangleF bounds = pageInfo.ClientBounds;
				if (pageClip != null) pageClip.ApplyClip(ref bounds);
				NavigateToUrlAction url = new NavigateToUrlAction();
				url.Url = href;
				url.Target = target;
				writer.Document.AddAction(url, bounds, element.ZOrder);
			}
		}
    }
}
