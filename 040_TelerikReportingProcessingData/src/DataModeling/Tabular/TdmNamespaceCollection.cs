/*
 * Typed list of TdmNamespace items with standard Collection<T> behaviour and nothing added.
 */
using System.Collections.ObjectModel;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    class TdmNamespaceCollection : Collection<TdmNamespace>
    {  
    }
}
