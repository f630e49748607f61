/*
 * Creates a cancellation token for each operation Guid; Remove takes the same id and a cancel
 * flag.
 */
using System;
using System.Threading;

namespace Alrinor.Spider.BusinessCenter.Core.Services;

public interface ICancellationStore
{
    CancellationToken CreateCancellationToken(Guid operationId);
    bool Remove(Guid operationId, bool cancel);
}
