/*
 * Renders bundles as self-closing stylesheet link elements, and adds theme rendering.
 * RenderThemeStyles turns a theme id into a timestamp, picks the bundle folder for the portal
 * mode, and renders the bundle at that folder plus the theme id through BundleRenderer.Render. The
 * timestamp always goes into the URL as a ts value.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc;
using System;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.IO;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    public sealed class StylesRenderer : BundleRenderer
    {
        #region Constructors

        public StylesRenderer(IBundleProvider bundleProvider, IActionContextAccessor actionContextAccessor, ISbcApplicationSettings applicationSettings)
            : base(bundleProvider, actionContextAccessor, applicationSettings)
        {
        }

        protected override IHtmlContent RenderBundleFile(string url)
        {
            var tag = new TagBuilder("link")
            {
                TagRenderMode = TagRenderMode.SelfClosing,
            };
            tag.Attributes.Add("rel", "stylesheet");
            tag.Attributes.Add("href", url);
            return tag;
        }

        #endregion

        #region Instance Methods

        public IHtmlContent RenderThemeStyles(string themeId, ThemeRenderMode mode)
        {
            // A themeId that is not a hyphenated GUID gives -1, a valid GUID with no stored
            // timestamp gives -2, and otherwise the stored timestamp is used.
            var ts = Guid.TryParseExact(themeId, "D", out var t) ? ApplicationSettings.ThemeTimestamps.TryGetValue(t, out long ta) ? ta : -2L : -1L;
            // Every branch passes a non-null timestamp, so theme URLs always carry a ts value.
            switch (mode)
            {
                case ThemeRenderMode.AdminPortal:
                    return Render(Path.Combine(ApplicationPaths.BundleAdminVirtualPath, themeId), ts);
                case ThemeRenderMode.UserPortal:
                    return Render(Path.Combine(ApplicationPaths.BundleUserPortalVirtualPath, themeId), ts);
                case ThemeRenderMode.LoginPage:
                    return Render(Path.Combine(ApplicationPaths.BundleLoginPageVirtualPath, themeId), ts);
                default:
                    // Any ThemeRenderMode value without a case here throws.
                    throw new ArgumentException($"Unexpected value {mode}", nameof(mode));
            }
        }

        #endregion
    }
}
