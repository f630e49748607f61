/*
 * Gives a page section the width between the composition's current left and right edges. Setting
 * the width throws NotSupportedException, and element calculation does nothing.
 */
using System;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging.InteractiveLayout
{
    class PageSectionBehavior : IWidthBehavior, ICalculateElementBehavior
    {
        double IWidthBehavior.GetWidth(PagingElementBase element)
        {
            return element.Composition.CurrentRight - element.Composition.CurrentLeft;
        }

        void IWidthBehavior.SetWidth(PagingElementBase element, double value)
        {
            throw new NotSupportedException();
        }

        void ICalculateElementBehavior.CalculateElement(PagingElementBase element, Orientation orientation, double maxDistance)
        {
        }
    }
}
