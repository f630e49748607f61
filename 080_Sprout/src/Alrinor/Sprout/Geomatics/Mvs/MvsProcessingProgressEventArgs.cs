using System;

namespace Alrinor.Sprout.Geomatics.Mvs
{
    /// <summary>
    /// The overall progress of an MVS processing run, in percent.
    /// </summary>
    public sealed class MvsProcessingProgressEventArgs : EventArgs
    {
        public MvsProcessingProgressEventArgs(float progress)
        {
            Progress = progress;
        }

        public float Progress { get; }
    }
}
