/*
 * An element that adds itself to a page through the page handler it is given.
 */
namespace Telerik.Reporting.Paging
{
    internal interface IPageElement
    {
        void AddToPage(IPageHandler handler);
    }
}
