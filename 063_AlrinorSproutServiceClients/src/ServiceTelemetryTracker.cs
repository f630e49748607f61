/*
 * Times web-service calls and reports each one as a WebService feature event with the service
 * name, operation name, success flag and duration. ExecuteAndTrack creates a tracker through
 * StartNew, runs the delegate, and then StopAndPost stops the stopwatch and posts the event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;

namespace Alrinor.Sprout.Service.Clients
{
    
    internal sealed partial class ServiceTelemetryTracker
    {
        private readonly string operationName;
        private readonly string serviceName;
        private readonly Stopwatch stopWatch;

        /// <summary>
        /// operationName defaults to the calling member's name through CallerMemberName, so callers
        /// usually pass only the service name.
        /// </summary>
        public static T ExecuteAndTrack<T>(Func<T> operation, string serviceName, [CallerMemberName] string operationName = null)
        {
            ServiceTelemetryTracker telemetryTracker = null;
            try
            {
                telemetryTracker = StartNew(serviceName, operationName);
                return operation();
            }
            finally
            {
                // The finally block posts whether the operation returns or throws. If StartNew
                // itself threw, the tracker is still null and nothing is posted.
                telemetryTracker?.StopAndPost();
            }
        }


        public static ServiceTelemetryTracker StartNew(string serviceName, [CallerMemberName] string operationName = null)
        {
            return new ServiceTelemetryTracker(serviceName, operationName);
        }

        public void StopAndPost(bool isOperationSuccessful = true)
        {
            stopWatch.Stop();


            TelemetryClient.Instance.TrackFeature(
                "WebService", serviceName, new Dictionary<string, string>
                {
                    { "OperationName", operationName },
                    { "Success", isOperationSuccessful ? "True" : "False" }
                }, new Dictionary<string, double>
                {
                    { "Duration", stopWatch.ElapsedMilliseconds }
                }
            );
        }
    }
}
