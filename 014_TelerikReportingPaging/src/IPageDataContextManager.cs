/*
 * Clears collected page data and collects data from a processing element.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    internal interface IPageDataContextManager
    {
        void ClearData();

        void CollectData(ProcessingElement processingElement);
    }
}
