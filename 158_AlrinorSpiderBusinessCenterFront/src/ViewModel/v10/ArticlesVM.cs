/*
 * Wraps an array of ArticleVM so a list travels as one object.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class ArticlesVM
    {
        public ArticleVM[] Articles { get; set; }
    }
}
