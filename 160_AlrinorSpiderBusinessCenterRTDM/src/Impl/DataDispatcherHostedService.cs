/*
 * Starts the auto connector when the host starts and stops it on shutdown; both calls run
 * synchronously and the cancellation token is not used.
 */
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Spider.DataDispatcher.Abstractions;
using Microsoft.Extensions.Hosting;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Runs the data dispatcher's auto connector for as long as the host runs.
    /// </summary>
    internal class DataDispatcherHostedService : IHostedService
    {
        private readonly IDataDispatcherFactory _factory;

        public DataDispatcherHostedService(IDataDispatcherFactory factory)
        {
            _factory = factory;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            // Returns a completed task, so the host goes on as soon as the call returns.
            _factory.StartAutoConnector();
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            _factory.StopAutoConnector();
            return Task.CompletedTask;
        }
    }
}
