using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Interface describing the properties and methods of a camera flight - a precomputed camera movement.
    /// </summary>
    public interface ICameraFlight
    {
        /// <summary>
        /// Occurs when a new frame of the camera flight has been shown.
        /// </summary>
        event EventHandler<CameraFlightProgressEventArgs> Progress;

        /// <summary>
        /// Gets the index of the current frame.
        /// </summary>
        int CurrentFrame { get; }

        /// <summary>
        /// Gets the duration of the camera flight.
        /// </summary>
        TimeSpan Duration { get; }

        /// <summary>
        /// Gets the total number of frames.
        /// </summary>
        int FrameCount { get; }

        /// <summary>
        /// Gets the nominal number of frames per second.
        /// </summary>
        int FramesPerSecond { get; }

        /// <summary>
        /// Gets a value indicating if the animation is currently played.
        /// </summary>
        bool IsPlaying { get; }
    }
}
