/*
 * Minifies the bundle as JavaScript and turns minifier errors into console.error calls, so the
 * problems show in the browser console.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NUglify;
using NUglify.JavaScript;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation
{
	public sealed class JsMinify : MinifyBase
	{
		protected override string ContentType => "text/javascript";

		protected override UglifyResult Minify(BundleContext context, BundleResponse response)
		{
			var settings = new CodeSettings
			{
				EvalTreatment = EvalTreatment.MakeImmediateSafe,
				PreserveImportantComments = false
			};

			var uglifyJs = Uglify.Js(response.Content, settings);
			return uglifyJs;
		}

		protected override string GetExtraErrorContent(ICollection<UglifyError> errors)
		{
			var content = new StringBuilder();
			foreach (var error in errors)
			{
				// JSON serialization turns the message into a quoted string literal, so quotes or
				// newlines in it cannot break the script.
				content.Append("console.error(").Append(JsonConvert.SerializeObject(error.ToString())).Append(");").Append("\r\n");
			}
			return content.ToString();
		}
	}
}
