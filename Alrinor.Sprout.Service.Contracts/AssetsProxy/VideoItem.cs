using System;

namespace Alrinor.Sprout.Service.Contracts.AssetsProxy
{
    /// <summary>
    /// A tutorial video of the help page.
    /// </summary>
    public class VideoItem
    {
        public string Title { get; set; }

        public Uri Url { get; set; }
    }
}
