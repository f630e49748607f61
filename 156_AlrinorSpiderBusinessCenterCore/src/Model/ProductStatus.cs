namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the exact state of a product
    /// </summary>
    public enum ProductStatus
    {
        /// <summary>
        /// DeletedOnSpiderServer is a separate state from Inactive.
        /// </summary>
        Active = 1,
        DeletedOnSpiderServer = 2,
        Inactive = 3
    }
}
