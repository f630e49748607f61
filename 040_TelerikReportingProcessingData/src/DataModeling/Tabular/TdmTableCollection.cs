using System.Collections.ObjectModel;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    /// <summary>
    /// Holds the tables of a tabular model.
    /// </summary>
    internal class TdmTableCollection : Collection<TdmTable>
    {
    }
}
