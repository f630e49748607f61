/*
 * Names the custom response headers and gathers all four into CorsExposedHeaders, so the list
 * meant for exposure over CORS stays in step with the constants.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    internal static class CustomHeaders
    {
        public const string AuthHeader = "X-SBC-Auth";
        public const string TotalCount = "X-Total-Count";
        public const string SbcLandingPage = "X-SBC-LandingPage";
        public const string SbcRemainingLoginCount = "X-SBC-RemainingLoginCount";


        public static readonly string[] CorsExposedHeaders =
        {
            AuthHeader,
            TotalCount,
            SbcLandingPage,
            SbcRemainingLoginCount
        };
    }
}
