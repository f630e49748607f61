/*
 * Provides the shared flow for minifying transforms. Process calls the subclass Minify on the
 * concatenated response content. If that succeeds, the minified code replaces the content. If the
 * result has errors, the unminified content is kept and prefixed by a comment header naming the
 * bundle, its files and the errors, followed by any subclass extra text. If Minify throws, the
 * exception is stored and its message is prefixed in a comment. ContentType is set after any of
 * these outcomes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NUglify;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation
{
	public abstract class MinifyBase : IBundleTransform
    {
        protected abstract string ContentType { get; }

        protected abstract UglifyResult Minify(BundleContext context, BundleResponse response);

        /// <summary>
        /// The file list comes from the context's RequestBundle, not from response.BundleFiles.
        /// </summary>
        private string GetErrorHeader(Bundle bundle, IList<UglifyError> errors)
        {
            var sb = new StringBuilder();
            sb.AppendLine("/* error while creating bundle " + bundle.VirtualBundlePath + " from files:");
            foreach (var file in bundle.BundleFiles)
            {
                sb.AppendLine("  -  " + file.VirtualFilePath);
            }
            foreach (var uglifyError in errors)
            {
                sb.Append(uglifyError).Append("\r\n");
            }
            sb.Append(" */\r\n");
            sb.Append(GetExtraErrorContent(errors));
            return sb.ToString();
        }

        protected virtual string GetExtraErrorContent(ICollection<UglifyError> errors)
        {
            return string.Empty;
        }

        public virtual void Process(BundleContext context, BundleResponse response)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }

            try
            {
                var uglifyResult = Minify(context, response);

                if (uglifyResult.HasErrors)
                {
                    response.UglifyErrors = uglifyResult.Errors;
                    // The raw content is kept, so the bundle still works without minification.
                    response.Content = GetErrorHeader(context.RequestBundle, uglifyResult.Errors) + response.Content;
                }
                else
                {
                    response.Content = uglifyResult.Code;
                }
            }
            catch (Exception e)
            {
                response.MinifyException = e;
                var sb = new StringBuilder();
                sb.Append("/*");
                sb.Append("\r\n");
                sb.Append(e.Message);
                sb.Append(" */\r\n");
                // The unminified content is appended after the comment, so the response stays
                // usable.
                sb.Append(response.Content);

                response.Content = sb.ToString();
            }
			
			response.ContentType = ContentType;
        }
    }
}
