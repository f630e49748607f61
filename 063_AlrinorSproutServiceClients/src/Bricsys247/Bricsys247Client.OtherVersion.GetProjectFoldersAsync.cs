/*
 * Fetches a project's folders through the shared folder lookup, passing the project id as its only
 * parameter and timing the call with telemetry.
 */
namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Service.Contracts.Bricsys247;

    using Newtonsoft.Json;

    using RestSharp;

    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        #region Public methods

        public async Task<List<Asset>> GetProjectFoldersAsync(string projectId, CancellationToken cancellationToken)
        {
            var tracker = ServiceTelemetryTracker.StartNew("<unreadable:18506>", "<unreadable:18552>");

            var parameters = new Parameter[1];
            // GetOrPost lets RestSharp send the id in the query string or form body, depending on
            // the request method.
            parameters[0] = new Parameter
            {
                Name = "<unreadable:18576>",
                Value = projectId,
                Type = ParameterType.GetOrPost
            };

            var folders = await GetFolders((IEnumerable<Parameter>)parameters, cancellationToken);

            // A null result is posted as a failure yet still returned to the caller.
            tracker.StopAndPost(folders != null);

            return folders;
        }

        #endregion

        #region Private methods

        #endregion
    }
}
