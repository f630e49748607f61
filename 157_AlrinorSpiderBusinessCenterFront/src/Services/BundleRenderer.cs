/*
 * Renders HTML tags that reference a named bundle of static files, with the markup for each file
 * left to a subclass through RenderBundleFile. Render gets a URL helper for the current action,
 * then either emits one tag for the bundle path itself or, when optimization is off, one tag per
 * file listed by the bundle provider. Each URL carries the application version as a cache-busting
 * query value and, when given, a timestamp.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    public abstract class BundleRenderer
    {
        #region Static Fields

        /// <summary>
        /// Because this is always true, Render emits a single tag for the whole bundle path, and
        /// RenderBundleFiles is never reached.
        /// </summary>
        private static readonly bool IsOptimizationEnabled = true;

        #endregion

        #region Fields

        readonly IBundleProvider _bundleProvider;
        readonly IActionContextAccessor _actionContextAccessor;
        protected readonly ISbcApplicationSettings ApplicationSettings;

        #endregion

        #region Constructors

        protected BundleRenderer(IBundleProvider bundleProvider, IActionContextAccessor actionContextAccessor, ISbcApplicationSettings applicationSettings)
        {
            _bundleProvider = bundleProvider;
            _actionContextAccessor = actionContextAccessor;
            ApplicationSettings = applicationSettings;
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Must run while an MVC action is executing, because the helper is built from the
        /// accessor's current ActionContext.
        /// </summary>
        IUrlHelper GetUrlHelper()
        {
            var actionContext = _actionContextAccessor.ActionContext;
            var factory = actionContext.HttpContext.RequestServices.GetRequiredService<IUrlHelperFactory>();
            return factory.GetUrlHelper(actionContext);
        }

        public IHtmlContent Render(string virtualBundlePath)
        {
            return Render(virtualBundlePath, null);
        }

        /// <summary>
        /// A null timeStamp leaves out the ts query value; StylesRenderer passes a value for
        /// themes.
        /// </summary>
        protected IHtmlContent Render(string virtualBundlePath, long? timeStamp)
        {
            var content = new HtmlContentBuilder();

            var url = GetUrlHelper();

            return IsOptimizationEnabled
                ? AppendToContent(virtualBundlePath, url, content, timeStamp)
                : RenderBundleFiles(virtualBundlePath, url, content, timeStamp);
        }

        /// <summary>
        /// Appends one tag per file in bundle order; an unknown bundle yields no files, so the
        /// builder comes back empty.
        /// </summary>
        IHtmlContentBuilder RenderBundleFiles(string virtualBundlePath, IUrlHelper url, IHtmlContentBuilder content, long? timeStamp)
        {
            var files = _bundleProvider.GetBundleFiles(virtualBundlePath);
            foreach (var file in files)
            {
                content = AppendToContent(file.VirtualFilePath, url, content, timeStamp);
            }
            return content;
        }

        private IHtmlContentBuilder AppendToContent(string file, IUrlHelper url, IHtmlContentBuilder content, long? timeStamp)
        {
            // With version 5.1 and timeStamp 42, "~/a.js" becomes its app-rooted path plus
            // "?v=5.1&ts=42"; Content resolves the leading "~".
            var fullUrl = url.Content(file) + "?v=" + ApplicationSettings.SbcVersion;
            if (timeStamp.HasValue)
            {
                fullUrl += string.Format("&ts={0}", timeStamp.Value);
            }

            var newContent = RenderBundleFile(fullUrl);
            // A subclass may return null to skip a file, leaving the builder unchanged.
            if (newContent != null)
            {
                content = content.AppendHtml(newContent);
            }

            return content;
        }

        protected abstract IHtmlContent RenderBundleFile(string url);

        #endregion
    }
}
