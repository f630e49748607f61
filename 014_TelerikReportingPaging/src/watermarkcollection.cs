/*
 * Plain ordered collection of Watermark items with no added behavior.
 */
using System.Collections.ObjectModel;

namespace Telerik.Reporting.Paging
{
    class WatermarkCollection : Collection<Watermark>
    {
    }
}
