/*
 * Extension method that adds InitSessionMiddleware to the pipeline at the point where it is
 * called.
 */
using Microsoft.AspNetCore.Builder;

namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    public static class InitMiddlewareSessionExtentions
    {
        public static IApplicationBuilder UseInitSessionMiddleware(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<InitSessionMiddleware>();
        }
    }
}
