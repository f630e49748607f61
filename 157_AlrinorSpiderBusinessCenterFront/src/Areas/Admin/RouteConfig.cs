/*
 * Maps two fixed Admin URLs onto actions of the IndividualUsers controller in the Admin area.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin
{
    /// <summary>
    /// Defines global routes for controllers in Admin Area
    /// </summary>
    internal static class RouteConfig
    {
        /// <summary>
        /// Registers (app) routes defined here
        /// </summary>
        internal static void RegisterRoutes(IRouteBuilder routes)
        {
            // The template has no parameters, so only the exact path "Admin/MyProfile" matches.
            // The area default and the area constraint together tie the route to the Admin area.
            routes.MapRoute(
                name: "Admin_MyProfile",
                template: "Admin/MyProfile",
                defaults: new { controller = "IndividualUsers", action = "MyProfile", area = "Admin" },
                constraints: new { area = "Admin" }
            );

            // Same shape as the route above, sending "Admin/MySubscriptions" to the
            // MySubscriptions action.
            routes.MapRoute(
                name: "Admin_MySubscriptions",
                template: "Admin/MySubscriptions",
                defaults: new { controller = "IndividualUsers", action = "MySubscriptions", area = "Admin" },
                constraints: new { area = "Admin" }
            );
        }
    }
}
