/*
 * Strategy that computes a double value for an element's content along one orientation.
 */
namespace Telerik.Reporting.Paging
{
	internal interface ICalculateContentBehavior
	{
        double CalculateContent(PagingElementBase element, Orientation orientation);
	}
}
