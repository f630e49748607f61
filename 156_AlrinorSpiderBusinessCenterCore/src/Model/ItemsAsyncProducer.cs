/*
 * Base for producers that share one owned CancellationTokenSource: callers read the token, Cancel
 * signals it, Dispose releases it, and subclasses report completion through IsCompleted.
 */
using System;
using System.Threading;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public abstract class ItemsAsyncProducer : IDisposable
    {
        private readonly CancellationTokenSource _cancellationTokenSource;
        public abstract bool IsCompleted { get; }
        /// <summary>
        /// Reading this after Dispose throws ObjectDisposedException, so obtain the token before
        /// disposing.
        /// </summary>
        public CancellationToken CancellationToken => _cancellationTokenSource.Token;
        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }

        protected ItemsAsyncProducer()
        {
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public void Dispose()
        {
            _cancellationTokenSource.Dispose();
        }
    }

}
