/*
 * Renders bundles as script elements, one per URL that BundleRenderer builds, with the version and
 * timestamp query already appended.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    public class ScriptsRenderer : BundleRenderer
    {
        /// <summary>
        /// Never returns null, so every URL becomes a tag; the element is written with a closing
        /// tag and no body.
        /// </summary>
        protected override IHtmlContent RenderBundleFile(string url)
        {
            var tag = new TagBuilder("script");
            tag.Attributes.Add("type", "text/javascript");
            tag.Attributes.Add("src", url);
            return tag;
        }

        #region Constructors

        public ScriptsRenderer(IBundleProvider bundleProvider, IActionContextAccessor actionContextAccessor, ISbcApplicationSettings applicationSettings)
            : base(bundleProvider, actionContextAccessor, applicationSettings)
        {
        }

        #endregion
    }
}
