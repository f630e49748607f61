using System.Collections.Generic;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Contracts.AssetsProxy
{
    /// <summary>
    /// The news and tutorial videos that the welcome and help pages show.
    /// </summary>
    public interface IAssetsProxyService
    {
        Task<ServiceResult<List<NewsItem>>> GetNewsItems();

        Task<ServiceResult<List<VideoItem>>> GetTutorialVideoItems();
    }
}
