/*
 * Runs an asynchronous user sync with an identity provider and reports the interval between runs.
 */
using System;
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IIdentityProviderSyncRepository
    {
        Task<bool> SyncUsersWithIdentityProviderAsync();

        TimeSpan GetSyncIntervall();
    }
}
