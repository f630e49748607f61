/*
 * Declares the telematics client contract: asynchronously listing a project's units, and logging
 * in with a username and password, both with optional cancellation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    public interface ITelematicsService
    {
        Task<IList<Unit>> GetUnitAsync(Guid projectId, CancellationToken cancellationToken = default(CancellationToken));
        Task Login(string username, string password, CancellationToken cancellationToken = default(CancellationToken));
    }
}
