/*
 * Factory contract that builds a layout element or a text element from a ReportObject, and creates
 * list item markers, which are text elements that also carry an IsSymbol flag.
 */
namespace Telerik.Reporting.Processing.Common
{
    internal interface IHtmlLayoutElementFactory
    {
        IHtmlLayoutElement CreateLayoutElement(ReportObject source);
        ITextLayoutElement CreateTextLayoutElement(ReportObject source);
        IListItemMarkerLayoutElement CreateListItemMarkerLayoutElement();
    }

    internal interface ITextLayoutElement: IHtmlLayoutElement
    {
        string Text { get; set; }
    }

    internal interface IListItemMarkerLayoutElement : ITextLayoutElement
    {
        bool IsSymbol { get; set; }
    }
}
