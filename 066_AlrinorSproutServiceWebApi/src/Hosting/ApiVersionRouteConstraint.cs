/*
 * Accepts a route version only when its major part equals the served major version, with at most
 * one numeric minor part.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Alrinor.Sprout.Service.WebApi.Hosting
{
    /// <summary>
    /// The {version:ApiVersion} route segment: the major version that <see cref="Configuration.OpenApiConfiguration"/> serves,
    /// with an optional minor version ("1", "1.0").
    /// </summary>
    public sealed class ApiVersionRouteConstraint : IRouteConstraint
    {
        /// <summary>
        /// Created once and shared by every match.
        /// </summary>
        private static readonly Configuration.OpenApiConfiguration Served = new Configuration.OpenApiConfiguration();

        public bool Match(HttpContext httpContext, IRouter route, string routeKey, RouteValueDictionary values, RouteDirection routeDirection)
        {
            if (!values.TryGetValue(routeKey, out object value) || value == null)
            {
                return false;
            }

            var parts = value.ToString().Split('.');
            // With MajorVersion 1, "1" and "1.2" match, while "1.2.3", "1.x" and "2" do not.
            return parts.Length <= 2 && int.TryParse(parts[0], out int major) && major == Served.MajorVersion
                   && (parts.Length == 1 || int.TryParse(parts[1], out _));
        }
    }
}
