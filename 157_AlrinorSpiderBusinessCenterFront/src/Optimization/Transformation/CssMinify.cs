/*
 * Minifies the concatenated bundle text as CSS, strips all comments, and labels the output
 * text/css.
 */
using NUglify;
using NUglify.Css;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation
{
	public sealed class CssMinify : MinifyBase
	{
		protected override string ContentType => "text/css";

		protected override UglifyResult Minify(BundleContext context, BundleResponse response)
		{
			var settings = new CssSettings
			{
				CommentMode = CssComment.None
			};

			var uglifyCss = Uglify.Css(response.Content, settings);
			return uglifyCss;
		}
	}
}
