using System.Collections.Generic;

using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.TextProcessing;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Defines the interface used to sort a container's items.
    /// </summary>
    internal interface IAbsolutePositionContainer
    {
        /// <summary>
        /// Gets the list of elements to be sorted.
        /// </summary>
        IList<PagingElementBase> Items { get; }

        /// <summary>
        /// For each element gets the index of the vertically dependant elements.
        /// </summary>
        int[] ItemsVertIndex { get; }

        /// <summary>
        /// For each element gets the index of the horizontally dependant elements.
        /// </summary>
        int[] ItemsHorzIndex { get; }

        /// <summary>
        /// For each element gets the indicies of the elements above.
        /// </summary>
        IList<int>[] ItemsAbove { get; }

        /// <summary>
        /// For each element gets the indicies of the elements on the left.
        /// </summary>
        IList<int>[] ItemsLeft { get; }

        /// <summary>
        /// For each element gets the minimum space needed between this element and other which must be printed after it.
        /// </summary>
        double[] MinSpacesAbove { get; }

        /// <summary>
        /// For each element gets the minimum space needed between this element and other which must be printed after it.
        /// </summary>
        double[] MinSpacesLeft { get; }
    }
}
