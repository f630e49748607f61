using System;
using Alrinor.Sprout.Remoting.Jobs;

namespace Alrinor.Sprout.Geomatics.Mvs.Notifications
{
    /// <summary>
    /// A job the listener reports.
    /// </summary>
    internal sealed class JobEventArgs : EventArgs
    {
        public JobEventArgs(IJob job)
        {
            this.Job = job;
        }

        public IJob Job { get; }
    }
}
