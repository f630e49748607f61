using System.Threading.Tasks;
using RestSharp;

namespace Alrinor.Sprout.Service.Clients
{
    internal static class RestExtensions
    {
        /// <summary>
        /// Sends an empty POST to <paramref name="url"/>.
        /// </summary>
        public static Task<IRestResponse> ExecutePostRequest(this string url) =>
            new RestClient(url).ExecuteAsync(new RestRequest(Method.POST));
    }
}
