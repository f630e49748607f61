/*
 * Defines a bundle that concatenates its files and then minifies them as CSS.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
    public sealed class StyleBundle : Bundle
    {
        public StyleBundle(string virtualBundleBundlePath)
            : base(virtualBundleBundlePath)
        {
            Transforms.Add(new CssMinify());
        }
    }
}
