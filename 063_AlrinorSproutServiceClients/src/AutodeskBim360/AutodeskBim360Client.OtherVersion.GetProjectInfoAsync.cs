/*
 * Returns the user's projects that have pricing telemetry, skipping suspended ones and attaching
 * each project's telemetry to it. Each remaining project is handled in turn: estimation request
 * and response events are logged on one shared tracker, mapped totals are added to its message,
 * and its queue is flushed before the next project. The finally block flushes the telemetry client
 * and logs a stop message even when an exception escapes the loop.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Threading.Tasks;
using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility.Constants;
using Alrinor.Sprout.Utility.Extensions;
using Microsoft.WindowsAzure.Storage;
using NLog;
using Configuration = Autodesk.Forge.Client.Configuration;
using Newtonsoft.Json;
using RestSharp;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Telemetry.Mappers;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    /// <summary>
    /// Implements basic logic for users BIM 360 interaction
    /// </summary>
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// Sends a request to Bim360 to obtain a list of all projects the user has access to
        /// </summary>
        /// <returns>A collection of projects</returns>
        public async Task<IList<Asset>> GetProjectInfoAsync()
        {
            // This call sits outside the try, so if it throws, the finally block never runs and
            // nothing is flushed.
            var projects = await GetProjectsAsync();
            var projectsWithPricingTelemetry = new List<Asset>();
            ServiceTelemetryTracker telemetryTracker = null;

            try
            {
                telemetryTracker = new ServiceTelemetryTracker(_telemetryClient);
                foreach (var project in projects)
                {
                    // A suspended project gets no request or response event and is left out of the
                    // result.
                    if (await _telemetryClient.IsSuspendedProject(project.Id))
                        continue;

                    telemetryTracker.LogRequested(LoggingOperationKind.Estimation,
                        OperationType.EstimationCompute);
                    var telemetry = await GetProjectPricingTelemetryAsync(project);
                    // When no telemetry comes back, the request and response events are still
                    // logged, but the project is left out of the returned list.
                    if (telemetry != null)
                    {
                        var mapper = new ProjectPricingTelemetryMapper(telemetry.Totals);
                        telemetryTracker.AddTelemetryToMessage(mapper.Map(), LoggingOperationKind.Estimation,
                            OperationType.EstimationCompute);
                        // The Id is the logging prefix followed directly by ProjectId, with no
                        // separator.
                        telemetry.Id = string.Concat(LoggingConstants.ProjectId, project.ProjectId);
                        telemetry.DocumentName = project.Label;
                        project.Telemetry = telemetry;
                        projectsWithPricingTelemetry.Add(project);
                    }

                    telemetryTracker.LogResponseReceived(LoggingOperationKind.Estimation,
                        OperationType.EstimationCompute);

                    // Each project's queued messages are sent before the next project starts.
                    await telemetryTracker.FlushMessageQueue();
                }
            }
            finally
            {
                _telemetryClient.Flush();
                Logger.Info("Bim360.GetProjectCostDetailsTask.Stop");
            }
            
            return projectsWithPricingTelemetry;
        }
    }
}
