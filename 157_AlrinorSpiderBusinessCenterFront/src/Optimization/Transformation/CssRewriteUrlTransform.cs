/*
 * Rewrites relative url(...) references inside a CSS file so they point at the file's own folder
 * after the file is served from a bundle path. Process works out the file's request-relative
 * folder and applies the regex replacement over the whole file. URLs that are absolute, data URIs
 * or empty are left as they are. Quotes around the URL are dropped in the rewritten url(...).
 */
using System.Text.RegularExpressions;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation
{
    public class CssRewriteUrlTransform : IItemTransform
    {
        /// <summary>
        /// The lazy group stops at the first ")" and leaves out a quote just before it.
        /// </summary>
        private static readonly Regex UrlReplaceRegex = new Regex(@"url\(['""]?(?<url>[^)]+?)['""]?\)", RegexOptions.Compiled);


        internal static string RebaseUrlToAbsolute(BundleContext context, string baseUrl, string url)
        {
            // Root-relative, data, http and https URLs are already usable from anywhere. A URL
            // starting with "//" also counts as root-relative here.
            if (string.IsNullOrWhiteSpace(url)
            || string.IsNullOrWhiteSpace(baseUrl)
            || url.StartsWith("/", System.StringComparison.OrdinalIgnoreCase)
            || url.StartsWith("data:")
            || url.StartsWith("http://")
            || url.StartsWith("https://"))
            {
                return url;
            }
            if (!baseUrl.EndsWith("/", System.StringComparison.OrdinalIgnoreCase))
            {
                baseUrl = baseUrl + "/";
            }
            // Relative segments are not collapsed. "../img/a.png" under "/Content/css" becomes
            // "/Content/css/../img/a.png", which the browser resolves.
            string combinedUrl = baseUrl + url;
            return context.VirtualToAbsolute(combinedUrl);
        }

        internal static string ConvertUrlsToAbsolute(BundleContext context, string baseUrl, string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return content;
            }
            return UrlReplaceRegex.Replace(content, match => "url(" + RebaseUrlToAbsolute(context, baseUrl, match.Groups["url"].Value) + ")");
        }


        /// <summary>
        /// Applies the transformation.
        /// </summary>
        /// <param name="input">The content to transform.</param>
        /// <param name="virtualBundleFilePath">The virtual path of the included file.</param>
		public string Process(BundleContext context, string virtualBundleFilePath, string input)
		{
			if (virtualBundleFilePath == null)
			{
				throw new System.ArgumentNullException(nameof(virtualBundleFilePath));
			}

			string absoluteBundlePath = context.VirtualToAbsolute(virtualBundleFilePath);
			string[] bundlePathSegments = absoluteBundlePath.Split('/');
            // For "~/Content/css/site.css" with an empty PathBase, the split gives "", "Content",
            // "css" and "site.css". Dropping the last part and rejoining gives "/Content/css".
            string bundleLocation = bundlePathSegments.Length == 0 ? "/" :
                string.Join("/", bundlePathSegments, 0, bundlePathSegments.Length - 1);
            return ConvertUrlsToAbsolute(context, bundleLocation, input);
        }
    }
}
