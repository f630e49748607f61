/*
 * Plain data holder pairing an error Message with a Ticket string.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
    public sealed class ErrorVM
    {
        public string Message { get; set; }
        public string Ticket { get; set; }
    }
}
