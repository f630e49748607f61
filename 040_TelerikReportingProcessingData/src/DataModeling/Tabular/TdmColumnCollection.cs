/*
 * Ordered list of tabular data model columns, adding nothing beyond Collection<T> itself.
 */
using System.Collections.ObjectModel;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    #region TdmColumnCollection

    internal class TdmColumnCollection : Collection<TdmColumn>
    {
        #region constructor
        
        public TdmColumnCollection()
        {
        }

        #endregion
    }

    #endregion
}
