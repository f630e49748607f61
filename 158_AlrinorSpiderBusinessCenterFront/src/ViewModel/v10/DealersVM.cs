/*
 * Wraps an array of DealerVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class DealersVM
    {
        public DealerVM[] Dealers { get; set; }
    }
}
