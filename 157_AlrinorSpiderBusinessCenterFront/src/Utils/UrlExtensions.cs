/*
 * Extension methods on the MVC URL helper resolve theme-dependent stylesheet paths, the map tile
 * server address and an action URL template for client-side use. Theme gets the theme id from
 * ThemeId, which reads the session and application settings from the request's service provider.
 * It then builds a virtual path with GetVirtualContentPath and resolves it with Content.
 * GetTileServer prefers a configured custom address over the local tile server template.
 */
using System;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Middlewares;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class UrlExtensions
    {
        public static IHtmlContent Theme(this IUrlHelper urlHelper, string contentPath, string themecontentPath)
        {
            var defaultTheme = urlHelper.ThemeId();
            // A non-empty theme id switches to the themed path: theme "dark" with themecontentPath
            // "site.css" gives "~/css-gen/dark/site.css", while an empty id keeps contentPath
            // under "~/css/".
            var path = string.IsNullOrEmpty(defaultTheme) ? contentPath : themecontentPath;
            var url = UrlExtensions.GetVirtualContentPath(path, defaultTheme);
            return new HtmlString(urlHelper.Content(url));
        }

        /// <summary>
        /// Users with privileges below global level get their session's active theme; global-level
        /// users and visitors (a session with no user has no privileges: None) get the application
        /// default.
        /// </summary>
        public static string ThemeId(this IUrlHelper urlHelper)
        {
            var session = urlHelper.ActionContext.HttpContext.RequestServices.GetRequiredService<ISbcSession>();

            return session != null
                   && session.UserPrivileges != UserPrivileges.None
                   && !session.UserPrivileges.ToCoreModel().IsGlobalLevel()
                ? session.ActiveThemeId
                : urlHelper.ActionContext.HttpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>().DefaultTheme;
        }

        public static string GetTileServer(this IUrlHelper urlHelper)
        {
            var settings = urlHelper.ActionContext.HttpContext.RequestServices
                                    .GetRequiredService<ISbcApplicationSettings>();

            var customTileServer = settings.CustomServerAddress;
            // A custom address that is null or empty falls back to the local template that
            // LocalMapServerMiddleware provides.
            if (!string.IsNullOrEmpty(customTileServer)) return urlHelper.Content(customTileServer);

            return urlHelper.Content(LocalMapServerMiddleware.LocalTileServerTemplate);
        }


        public static string ActionWithIdTemplate(this UrlHelper urlHelper, string action, string controller)
        {
            // The route is generated with a plain placeholder and the braces are added afterwards,
            // so routing does not URL-encode them; if no route matches, the null URL stays null.
            return urlHelper.Action(action, controller, new { Id = "__Id__" })?.Replace("__Id__", "{{Id}}");
        }

        internal static string GetVirtualContentPath(string contentPath, string theme = "")
        {
            if (string.IsNullOrEmpty(contentPath))
            {
                throw new ArgumentException(nameof(contentPath));
            }

            // Paths must be relative because this method adds its own "~/css/" or
            // "~/css-gen/{theme}/" prefix, and a leading "~" or "/" would produce a malformed
            // path.
            if (contentPath.StartsWith("~", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("contentPath cannot start with ~");
            }

            if (contentPath.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("contentPath cannot start with /");
            }

            return string.IsNullOrEmpty(theme) ? "~/css/" + contentPath : "~/css-gen/" + theme + "/" + contentPath;
        }


        public static string ThemeStylesTemplate(this IUrlHelper urlHelper)
        {
            return urlHelper.Content("~/css-gen/ThemeStylesTemplate.less");
        }
    }
}
