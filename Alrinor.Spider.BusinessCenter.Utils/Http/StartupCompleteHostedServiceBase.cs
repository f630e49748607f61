/*
 * Base for hosted services that run code when the host reports it has started and when it begins
 * stopping. StartAsync only hooks OnStarted and OnStopping to the lifetime's tokens and returns at
 * once, and StopAsync does nothing, so subclasses do their work in those two overrides.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace Alrinor.Spider.BusinessCenter.Http
{
    /// <summary>
    /// Hosted service that acts once the application has fully started and again when it begins
    /// shutting down.
    /// </summary>
    public abstract class StartupCompleteHostedServiceBase : IHostedService
    {
#pragma warning disable CS0618
        private readonly IApplicationLifetime _applicationLifetime;

        protected StartupCompleteHostedServiceBase(IApplicationLifetime applicationLifetime)
#pragma warning restore CS0618
        {
            _applicationLifetime = applicationLifetime;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            // The callbacks fire when the host cancels these tokens, or at once if a token is
            // already cancelled.
            _applicationLifetime.ApplicationStarted.Register(OnStarted);
            _applicationLifetime.ApplicationStopping.Register(OnStopping);
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        protected virtual void OnStarted()
        {
        }

        protected virtual void OnStopping()
        {
        }
    }
}
