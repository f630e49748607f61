/*
 * A disposable timing scope: construction starts a stopwatch and Dispose stops it, so a using
 * block times the code inside it.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Diagnostics;

    class Timer : IDisposable
    {
        private readonly Stopwatch stopwatch;
        private readonly string format;

        public Timer(string format)
        {
            this.format = format;
            this.stopwatch = new Stopwatch();
            this.stopwatch.Start();
        }

        #region IDisposable

        public void Dispose()
        {
            stopwatch.Stop();
        }

        #endregion
    }
}
