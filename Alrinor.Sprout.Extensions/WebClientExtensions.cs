namespace Alrinor.Sprout.Extensions
{
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Ties a web client's running request to a cancellation token.
    /// </summary>
    public static class WebClientExtensions
    {
        /// <summary>
        /// Cancelling the token aborts the client's current request (synchronous or asynchronous).
        /// </summary>
        public static void RegisterCancellation(this WebClient webClient, CancellationToken cancellationToken)
        {
            cancellationToken.Register(webClient.CancelAsync);
        }
    }
}
