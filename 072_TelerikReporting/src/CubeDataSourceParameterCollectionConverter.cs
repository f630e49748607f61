/*
 * Supplies the item name that the shared collection converter uses for parameter collections.
 */
namespace Telerik.Reporting
{
    internal class CubeDataSourceParameterCollectionConverter : Telerik.Reporting.Data.SimpleCollectionConverter<CubeDataSourceParameterCollection>
    {
        #region Types

        protected override string GetSingleName()
        {
            return "Parameter";
        }
        #endregion Types
    }
}
