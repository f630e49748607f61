/*
 * Wraps an array of UserVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class UsersVM
    {
        public UserVM[] Users { get; set; }
    }
}
