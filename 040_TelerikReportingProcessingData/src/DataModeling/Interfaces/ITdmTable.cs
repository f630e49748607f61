/*
 * Describes a named data-model table as read-only sequences of its columns, relations and primary
 * keys.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    using System.Collections.Generic;

    internal interface ITdmTable : INamedDataModelElement, IDataModelElement
    {
        IEnumerable<ITdmColumn> Columns { get; }

        IEnumerable<ITdmRelation> Relations { get; }

        /// <summary>
        /// Exposed as a sequence, so one table may yield several primary key entries.
        /// </summary>
        IEnumerable<ITdmPrimaryKey> PrimaryKeys { get; }
    }
}
