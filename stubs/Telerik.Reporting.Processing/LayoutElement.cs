// Stand-in for the reporting engine's processing element tree (element with measured bounds); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Collections.Generic;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    public abstract class LayoutElement : VisualElement
    {
        /// <summary>
        /// The layout engine is not rebuilt: an element keeps the measurements it was given.
        /// </summary>
        public static void MeasureElement(LayoutElement element, IMeasureContext measureContext)
        {
        }

        public static void MeasureElement(LayoutElement element)
        {
        }
    }
}
