/*
 * Maps subscriptions between the WCF contract and the core model in both directions. The list and
 * paged-result overloads route every element through the single-item converters. Nested values
 * (status, order and lifetime) are handed to their own ToCoreModel or ToWcfModel extensions, so
 * those converters decide how a nested null is treated. The two directions do not carry the same
 * fields: the core direction builds a fresh ServicePackages object and does not set
 * IsGroupSubscription, while the WCF direction copies IsGroupSubscription and has no
 * ServicePackages to fill.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Subscription ToCoreModel(this Subscription wcfModel)
        {
            if (wcfModel == null) return null;

			// Object initializer assignments run in the order written, so ServicePackages is
			// assigned before ServicePackageName and ArticleNumber; keep it above them, since
			// those two values are kept inside it. IsGroupSubscription is not assigned here, so
			// the core object keeps whatever value its constructor gives it.
			return new Alrinor.Spider.BusinessCenter.Core.Model.Subscription()
            {
                UserId = wcfModel.UserId /* System.Int32 */,
                ServicePackageId = wcfModel.ServicePackageId /* System.Int32 */,
                Status = wcfModel.Status.ToCoreModel() /* Alrinor.Spider.BusinessCenter.Core.Model.SubscriptionStatus */,
                ExpiryDate = wcfModel.ExpiryDate /* System.DateTime? */,
                CreatedDate = wcfModel.CreatedDate /* System.DateTime */,
                StartDate = wcfModel.StartDate /* System.DateTime? */,
                FirstActivationDate = wcfModel.FirstActivationDate /* System.DateTime? */,
                Order = wcfModel.Order.ToCoreModel() /* Alrinor.Spider.BusinessCenter.Core.Model.Order */,
                IsCancelled = wcfModel.IsCancelled /* System.Boolean */,
                IsTrial = wcfModel.IsTrial /* System.Boolean */,
                Lifetime = wcfModel.Lifetime.ToCoreModel() /* Alrinor.Spider.BusinessCenter.Core.Model.ServicePackageLifetime */,
                QuotaOverRun = wcfModel.QuotaOverRun /* System.Int32? */,
                GracePeriodDays = wcfModel.GracePeriodDays /* System.Int32 */,
                SubscriptionPeriodInDays = wcfModel.SubscriptionPeriodInDays /* System.Int32? */,
                GroupSubscriptionsNames = wcfModel.GroupSubscriptionsNames /* System.Collections.Generic.IList<System.String> */,
                ServicePackages = new Alrinor.Spider.BusinessCenter.Core.Model.ServicePackages(), // ServicePackageName and ArticleNumber are stored in it
                ServicePackageName = wcfModel.ServicePackageName /* System.String */,
                ArticleNumber = wcfModel.ArticleNumber /* System.String */
            };
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Subscription> ToCoreModel(this System.Collections.Generic.IList<Subscription> wcfModels)
        {
            if (wcfModels == null) return null;

            // Each element is mapped in place, and a null one comes back as null, so indexes line
            // up with the input list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Subscription ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Subscription coreModel)
        {
            if (coreModel == null) return null;

			// ServicePackageName and ArticleNumber are read from the core model's own properties;
			// ServicePackages itself is not sent, while IsGroupSubscription is.
			return new Subscription()
            {
                UserId = coreModel.UserId /* System.Int32 */,
                ServicePackageId = coreModel.ServicePackageId /* System.Int32 */,
                Status = coreModel.Status.ToWcfModel() /* SubscriptionStatus */,
                ExpiryDate = coreModel.ExpiryDate /* System.DateTime? */,
                CreatedDate = coreModel.CreatedDate /* System.DateTime */,
                StartDate = coreModel.StartDate /* System.DateTime? */,
                FirstActivationDate = coreModel.FirstActivationDate /* System.DateTime? */,
                Order = coreModel.Order.ToWcfModel() /* Order */,
                IsGroupSubscription = coreModel.IsGroupSubscription /* System.Boolean */,
                IsCancelled = coreModel.IsCancelled /* System.Boolean */,
                IsTrial = coreModel.IsTrial /* System.Boolean */,
                Lifetime = coreModel.Lifetime.ToWcfModel() /* ServicePackageLifetime */,
                QuotaOverRun = coreModel.QuotaOverRun /* System.Int32? */,
                GracePeriodDays = coreModel.GracePeriodDays /* System.Int32 */,
                SubscriptionPeriodInDays = coreModel.SubscriptionPeriodInDays /* System.Int32? */,
                GroupSubscriptionsNames = coreModel.GroupSubscriptionsNames /* System.Collections.Generic.IList<System.String> */,
                ServicePackageName = coreModel.ServicePackageName /* System.String */,
                ArticleNumber = coreModel.ArticleNumber /* System.String */
            };
        }

        public static System.Collections.Generic.IList<Subscription> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Subscription> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }


        public static MultipleResult<Subscription> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Subscription> coreModel)
        {
            if (coreModel == null) return null;

			// Entries is read without a null check, so this converter needs a core result whose
			// Entries is set; TotalCount is copied rather than counted from Entries.
			return new MultipleResult<Subscription>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
