/*
 * Loads an update for the given update info asynchronously and returns a string. One overload also
 * takes integer progress reporting and a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IProductUpdateLoading
    {
        Task<string> LoadUpdateAsync(IProductUpdateInfo productUpdateInfo, IProgress<int> progress, CancellationToken cancellationToken);

        Task<string> LoadUpdateAsync(IProductUpdateInfo productUpdateInfo);
    }
}
