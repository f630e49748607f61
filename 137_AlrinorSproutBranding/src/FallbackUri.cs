using System;
using System.IO;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// A file location that is used while the file exists; otherwise the fallback address.
    /// </summary>
    public class FallbackUri : Uri
    {
        public FallbackUri(string path, string fallback)
            : base(File.Exists(path) ? path : fallback)
        {
            this.Fallback = new Uri(fallback);
        }

        public Uri Fallback { get; private set; }
    }
}
