namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// Articles ViewModel
    /// </summary>
    public sealed class ArticlesVM
    {
        /// <summary>
        /// Gets or sets the articles.
        /// </summary>
        public ArticleVM[] Articles { get; set; }
    }
}
