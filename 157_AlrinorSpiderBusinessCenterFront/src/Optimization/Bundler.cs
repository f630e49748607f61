/*
 * Concatenates the transformed text of every bundle file in list order and stores the result as
 * the response content.
 */
using System.Text;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;

namespace Alrinor.Spider.BusinessCenter.Frontend.Optimization
{
    public class Bundler : IBundleTransform
    {
        public void Process(BundleContext context, BundleResponse response)
        {
            var content = new StringBuilder();
            foreach (var file in response.BundleFiles)
            {
                var minifiedContent = file.ApplyTransforms(context);
                content.Append(minifiedContent);
                // The newline keeps the last line of one file from running into the first line of
                // the next.
                content.Append(System.Environment.NewLine);
            }

            response.Content = content.ToString();
        }
    }
}
