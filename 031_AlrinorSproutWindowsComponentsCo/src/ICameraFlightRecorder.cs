/*
 * Records a camera flight asynchronously, either at a default size or at a given pixel width and
 * height, and reports through Progress events.
 */
using System;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface ICameraFlightRecorder
    {
        event EventHandler<CameraFlightRecorderProgressEventArgs> Progress;

        Task RecordAsync();

        Task RecordAsync(int width, int height);
    }
}
