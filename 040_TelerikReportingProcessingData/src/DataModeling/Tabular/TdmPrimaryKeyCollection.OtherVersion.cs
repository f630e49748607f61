/*
 * Typed list of TdmPrimaryKey items derived from CollectionBase<TdmPrimaryKey>, with no members of
 * its own.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    class TdmPrimaryKeyCollection: CollectionBase<TdmPrimaryKey>
    {
    }
}
