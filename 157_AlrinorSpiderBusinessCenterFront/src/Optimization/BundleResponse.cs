using System;
using System.Collections.Generic;
using NUglify;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
	/// <summary>
	/// Output of one bundle build. CreationDate is the UTC time of construction.
	/// </summary>
	public sealed class BundleResponse
    {
        public BundleResponse(IEnumerable<BundleFile> bundleFiles)
        {
            BundleFiles = bundleFiles;
	        CreationDate = DateTimeOffset.UtcNow;
        }

        /// <summary>
        /// Content of the bundle.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Media type of the css, js or whatever bundle.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// When this bundle is created.
        /// </summary>
        public DateTimeOffset CreationDate { get; }

        /// <summary>
        /// List of files included in this bundle.
        /// </summary>
        public IEnumerable<BundleFile> BundleFiles { get; set; }

        /// <summary>
        /// When uglify fails the errors will be stored in this property. But the uglified response 
        /// always has a JavaScript body so that doesn't error when executed
        /// </summary>
        public IList<UglifyError> UglifyErrors { get; set; }

        /// <summary>
        /// If minifying the code in a bundle, Js and Css fails with nuglify minify expception they will be stored in this property
        /// If such an exception happen the code will not be minified.
        /// When using something else to minify the Exception behavior must also be implemented.
        /// </summary>
        public Exception MinifyException { get; set; }
    }
}
