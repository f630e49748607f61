// Stand-in for the reporting engine's scoped stopwatch (Telerik.Reporting.Processing.Timer): runs the
// given stopwatch while the scope is open.
using System;
using System.Diagnostics;

namespace Telerik.Reporting.Processing
{
    public sealed class Timer : IDisposable
    {
        private readonly Stopwatch stopwatch;

        public Timer(Stopwatch stopwatch)
        {
            this.stopwatch = stopwatch;
            this.stopwatch.Start();
        }

        public void Dispose()
        {
            this.stopwatch.Stop();
        }
    }
}
