// Stand-in for the reporting engine's processed item showing an image (Telerik.Reporting.Processing.IImageContainer); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public interface IImageContainer
    {
        ImageInfo ImageInfo { get; }
    }
}
