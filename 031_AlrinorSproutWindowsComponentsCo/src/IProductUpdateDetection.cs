/*
 * Reports the installed version and the last update info, and fetches the latest update info
 * asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IProductUpdateDetection
    {
        Version CurrentInstalledVersion { get; }
        IProductUpdateInfo LastProductUpdateInfo { get; }

        Task<IProductUpdateInfo> GetLatestUpdateInfoAsync();
    }
}
