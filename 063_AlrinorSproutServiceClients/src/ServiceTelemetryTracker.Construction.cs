/*
 * Times one service operation from construction to disposal and posts whether it succeeded.
 */
using System;
using System.Diagnostics;

namespace Alrinor.Sprout.Service.Clients
{
    internal sealed partial class ServiceTelemetryTracker : IDisposable
    {
        private bool isSuccessful;

        private ServiceTelemetryTracker(string serviceName, string operationName)
        {
            this.serviceName = serviceName;
            this.operationName = operationName;
            stopWatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Marks the operation as successful; <see cref="Dispose"/> posts it so.
        /// </summary>
        public void Success() => isSuccessful = true;

        /// <summary>
        /// An operation disposed without a call to Success, e.g. when an exception leaves the using
        /// block, is posted as failed.
        /// </summary>
        public void Dispose() => StopAndPost(isSuccessful);
    }
}
