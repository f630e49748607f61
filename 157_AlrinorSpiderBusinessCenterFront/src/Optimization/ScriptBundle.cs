/*
 * Defines a bundle that concatenates its files and then minifies them as JavaScript.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
    public sealed class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualBundleBundlePath)
            : base(virtualBundleBundlePath)
        {
            Transforms.Add(new JsMinify());
        }
    }
}
