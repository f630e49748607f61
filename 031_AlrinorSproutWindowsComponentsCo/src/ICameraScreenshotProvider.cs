/*
 * Writes an overview screenshot of a given pixel width and height into a stream supplied by the
 * caller. It can do this synchronously, with a WPF BitmapEncoder chosen by the caller, or as a
 * Task.
 */
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface ICameraScreenshotProvider
    {
        void TakeOverviewScreenshot(Stream target, int width, int height);

        void TakeOverviewScreenshot(BitmapEncoder encoder, Stream target, int width, int height);

        Task TakeOverviewScreenshotAsync(Stream target, int width, int height);
    }
}
