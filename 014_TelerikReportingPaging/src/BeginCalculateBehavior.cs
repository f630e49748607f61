/*
 * Declares an orientation enum with horizontal and vertical values, and a strategy interface that
 * prepares a paging element before calculation along one orientation.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal enum Orientation
    {
        Horizontal = 0,
        Vertical
    }

	internal interface IBeginCalculateBehavior
	{
        void BeginCalculate(PagingElementBase element, Orientation orientation);
	}
}
