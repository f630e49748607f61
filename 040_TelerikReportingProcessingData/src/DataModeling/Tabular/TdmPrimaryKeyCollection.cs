/*
 * Typed list of TdmPrimaryKey items: a plain Collection<TdmPrimaryKey> with nothing added.
 */
using System.Collections.ObjectModel;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    internal class TdmPrimaryKeyCollection : Collection<TdmPrimaryKey>
    { }
}
