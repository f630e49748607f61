using System;

namespace Alrinor.Sprout.Service.Contracts.AssetsProxy
{
    /// <summary>
    /// A news entry of the welcome page.
    /// </summary>
    public class NewsItem
    {
        public string Title { get; set; }

        public Uri Url { get; set; }
    }
}
