/*
 * Keeps item producers under a Guid session id: Add returns the id, and TryGetProducer and Remove
 * take it back. Remove also takes a cancel flag, and old entries are cleaned up by a separate
 * cancellable task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services;

public interface IAsyncResultStore
{
    Guid Add(ItemsAsyncProducer producer);
    bool TryGetProducer(Guid sessionId, out ItemsAsyncProducer producer);
    bool Remove(Guid sessionId, bool withCancel);
    Task CleanOldCacheAsync(CancellationToken cancellationToken);
}
