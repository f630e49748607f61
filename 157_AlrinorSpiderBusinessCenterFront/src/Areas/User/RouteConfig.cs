/*
 * Maps two fixed User area URLs onto actions of the IndividualUsers controller.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User
{
    internal static class RouteConfig
    {
        internal static void RegisterRoutes(IRouteBuilder routes)
        {
			// Named routes with parameterless templates, so each matches only its literal path and
			// takes area, controller and action from the defaults.
			routes.MapRoute(
                "User_MySubscriptions",
                "User/MySubscriptions",
                new { controller = "IndividualUsers", action = "MySubscriptions", area = "User" });

            routes.MapRoute(
                "User_MyProfile",
                "User/MyProfile",
                new { controller = "IndividualUsers", action = "MyProfile", area = "User" });
        }
    }
}
