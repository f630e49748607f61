/*
 * Carries the request, the requested bundle and the web root path through a transform run, and
 * turns "~" paths into request-relative URLs.
 */
using System;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
	public class BundleContext
    {
	    public HttpContext HttpContext { get; internal set; }

        public string VirtualBundlePath => RequestBundle.VirtualBundlePath;

        public string WebRootPath { get; }

        /// <summary>
        /// The bundle that the browser requested.
        /// </summary>
        public Bundle RequestBundle { get; internal set; }

        public BundleContext(HttpContext context, Bundle requestBundle, string webRootPath)
        {
	        HttpContext = context ?? throw new ArgumentNullException(nameof(context));
            RequestBundle = requestBundle ?? throw new ArgumentNullException(nameof(requestBundle));
            WebRootPath = webRootPath ?? throw new ArgumentNullException(nameof(webRootPath));
        }

        public string VirtualToAbsolute(string contentPath)
        {
	        if (string.IsNullOrEmpty(contentPath))
	        {
		        return null;
            }
	        // A leading "~" is replaced by the request PathBase. With PathBase "/app",
	        // "~/css/a.css" becomes "/app/css/a.css". Any other path is returned unchanged.
	        if (contentPath[0] == '~')
	        {
		        PathString segment = new PathString(contentPath.Substring(1));
		        return HttpContext.Request.PathBase.Add(segment).Value;
	        }

	        return contentPath;
        }
	}
}
