namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines behaviours for GenericQuery that search within Product Name.
    /// </summary>
    public enum ProductSearchMode
    {
        /// <summary>
        /// Invalid is the default 0 and must not be used as a mode.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Excludes the Spider products.
        /// </summary>
        NotSpider = 1,

        /// <summary>
        /// Do not search by name, just return everything.
        /// </summary>
        ByName = 2,

        /// <summary>
        /// xxx* search case where <c>SPIDER_</c> is not included at the start.
        /// </summary>
        WildcardAll = 3,

        /// <summary>
        /// Legacy search case where <c>SPIDER_*</c> is supported.
        /// </summary>
        WildcardSpider = 4,

        AllProducts = 5,

        AllProductsFurtherFilteredByType = 6,

        AllUniqueRtkCorrections = 7,

        ByNameOrNetworkName = 8
    }
}
