// Stand-in for the reporting engine's dependencies between absolutely placed items
// (Telerik.Reporting.Processing.IAbsolutePositionLayoutDependencies); only the members the paging part uses.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public interface IAbsolutePositionLayoutDependencies
    {
        int[] ItemsVertIndex { get; }

        int[] ItemsHorzIndex { get; }

        IList<int>[] ItemsAbove { get; }

        IList<int>[] ItemsLeft { get; }

        double[] MinSpacesAbove { get; }

        double[] MinSpacesLeft { get; }
    }
}
