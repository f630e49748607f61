/*
 * Exposes the list of paging elements held by a container.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Paging
{
    internal interface IContainer
    {
        IList<PagingElementBase> Items { get; }
    }
}
