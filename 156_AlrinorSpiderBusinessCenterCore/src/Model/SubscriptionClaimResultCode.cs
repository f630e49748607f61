namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the result of an attempt to claim an article on prepaid card
    /// </summary>
    public enum SubscriptionClaimResultCode
    {
        /// <summary>
        /// Claiming succeeded.
        /// </summary>
        Successful,

        /// <summary>
        /// Article is not claimable.
        /// </summary>
        ArticleClaimingNotAllowed,

        /// <summary>
        /// Target user is not allowed. Not using any other SBC functionality but member
        /// of other user group.
        /// </summary>
        ForbiddenTargetUser,

        /// <summary>
        /// Duplicate article. User has an active subscription to the same product.
        /// </summary>
        DuplicateArticle,

        /// <summary>
        /// The article number/article quantity combination isn't available for the sales organization (country) of the
        /// user.
        /// </summary>
        ArticleNotAvailableForSalesOrganization,

        /// <summary>
        /// The subscription for given article number and order number is not available. The order or article number
        /// might not be correct or the owner of the access codes does not have any.
        /// </summary>
        SubscriptionNotFound,

        /// <summary>
        /// Package + group duplicate
        /// Subscription activation not possible, maximum number of licenses reached.
        /// </summary>
        NotEnoughLicenses,

        /// <summary>
        /// The reason the subscription activation failed is unknown.
        /// </summary>
        UnknownReason,

        /// <summary>
        /// User could not be found.
        /// </summary>
        UserNotFound
    }
}
