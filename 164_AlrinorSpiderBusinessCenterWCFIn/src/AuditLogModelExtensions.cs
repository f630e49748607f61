/*
 * Maps a single audit-log record between the WCF contract and the core model, in both directions,
 * by copying each property across. The single-object methods do the work. The list overloads call
 * them for each element, and the MultipleResult overload packs the converted records into an array
 * alongside the total count. Null inputs come back as null rather than raising.
 */
using System.Linq;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class AuditLogModelExtensions
    {
        public static ServiceModel.AuditLogModel ToCoreModel(this AuditLogModel wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // Any core property not assigned below keeps whatever value the parameterless
            // constructor gives it.
            var m = new ServiceModel.AuditLogModel();

            // These eighteen assignments match those in ToWcfModel one for one, so a property
            // added to either model must be assigned in both methods to survive a round trip.
            m.ObjectId = wcfModel.ObjectId;
            m.SubscriptionOwnerId = wcfModel.SubscriptionOwnerId;
            m.PackageId = wcfModel.PackageId;
            m.DealerId = wcfModel.DealerId;
            m.DistributionChannelId = wcfModel.DistributionChannelId;
            // Category alone goes through its own ToCoreModel extension instead of a direct copy.
            m.Category = wcfModel.Category.ToCoreModel();
            m.CreatedDate = wcfModel.CreatedDate;
            m.CreatedUser = wcfModel.CreatedUser;
            m.IsDeleted = wcfModel.IsDeleted;
            m.ModifiedUserName = wcfModel.ModifiedUserName;
            m.DistributionChannelName = wcfModel.DistributionChannelName;
            m.SubscriptionType = wcfModel.SubscriptionType;
            m.DealerName = wcfModel.DealerName;
            m.HasAccess = wcfModel.HasAccess;
            m.ActionTypeDisplay = wcfModel.ActionTypeDisplay;
            m.DescriptionDisplay = wcfModel.DescriptionDisplay;
            m.ObjectIdDisplay = wcfModel.ObjectIdDisplay;
            m.ProductId = wcfModel.ProductId;

            return m;
        }

        public static System.Collections.Generic.IList<ServiceModel.AuditLogModel> ToCoreModel(this System.Collections.Generic.IList<AuditLogModel> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Returns a new List in input order, and null elements stay null because the
            // single-object mapper returns null for them.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static AuditLogModel ToWcfModel(this ServiceModel.AuditLogModel coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var m = new AuditLogModel();

            m.ObjectId = coreModel.ObjectId;
            m.SubscriptionOwnerId = coreModel.SubscriptionOwnerId;
            m.PackageId = coreModel.PackageId;
            m.DealerId = coreModel.DealerId;
            m.DistributionChannelId = coreModel.DistributionChannelId;
            // Category goes back through its matching ToWcfModel extension, mirroring ToCoreModel.
            m.Category = coreModel.Category.ToWcfModel();
            m.CreatedDate = coreModel.CreatedDate;
            m.CreatedUser = coreModel.CreatedUser;
            m.IsDeleted = coreModel.IsDeleted;
            m.ModifiedUserName = coreModel.ModifiedUserName;
            m.DistributionChannelName = coreModel.DistributionChannelName;
            m.SubscriptionType = coreModel.SubscriptionType;
            m.DealerName = coreModel.DealerName;
            m.HasAccess = coreModel.HasAccess;
            m.ActionTypeDisplay = coreModel.ActionTypeDisplay;
            m.DescriptionDisplay = coreModel.DescriptionDisplay;
            m.ObjectIdDisplay = coreModel.ObjectIdDisplay;
            m.ProductId = coreModel.ProductId;

            return m;
        }

        public static System.Collections.Generic.IList<AuditLogModel> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.AuditLogModel> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<AuditLogModel> ToWcfModel(this ServiceModel.MultipleResult<ServiceModel.AuditLogModel> coreModel)
        {
            // A null Entries is not guarded here and makes Select throw ArgumentNullException, and
            // TotalCount is passed through as is, not recomputed from the number of entries.
            return coreModel == null
                       ? null
                       : new MultipleResult<AuditLogModel>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
    }
}
