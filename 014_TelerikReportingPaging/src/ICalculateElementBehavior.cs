/*
 * Strategy that calculates an element along one orientation, bounded by a maximum distance
 * argument.
 */
namespace Telerik.Reporting.Paging
{
	internal interface ICalculateElementBehavior
	{
        void CalculateElement(PagingElementBase element, Orientation orientation, double maxDistance);
	}
}
