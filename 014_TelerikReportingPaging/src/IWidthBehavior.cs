/*
 * Strategy for reading and setting the width of a paging element.
 */
namespace Telerik.Reporting.Paging
{
	interface IWidthBehavior
	{
        double GetWidth(PagingElementBase element);
        void SetWidth(PagingElementBase element, double value);
	}
}
