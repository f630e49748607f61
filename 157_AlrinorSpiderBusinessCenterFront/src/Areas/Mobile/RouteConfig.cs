/*
 * Maps two short URLs in the Mobile area to their controller actions. The area constraint
 * restricts each route to that area.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile
{
    static class RouteConfig
    {
        internal static void RegisterRoutes(IRouteBuilder routes)
        {
            // "Mobile/MyProfile" resolves to IndividualUsers.MyProfile, a different controller
            // than the one used by the next route.
            routes.MapRoute("Mobile_MyProfile", "Mobile/MyProfile", new { controller = "IndividualUsers", action = "MyProfile", area = "Mobile" }, new { area = "Mobile" });
            routes.MapRoute("Mobile_MySubscriptions", "Mobile/MySubscriptions", new { controller = "Account", action = "MySubscriptions", area = "Mobile" }, new { area = "Mobile" });
        }
    }
}
