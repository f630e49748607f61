using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for converting between the core and WCF EnterpriseConsumersResult models.
    /// </summary>
    public static class EnterpriseConsumersResultExtensions
    {
        /// <summary>
        /// Converts a WCF model to a core model.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The core model.</returns>
        public static BusinessCenter.Core.Model.EnterpriseConsumersResult ToCoreModel(this EnterpriseConsumersResult wcfModel)
        {
            // Null passes through as null before any nested conversion is attempted.
            if (wcfModel == null)
            {
                return null;
            }

            return new BusinessCenter.Core.Model.EnterpriseConsumersResult
            {
                Consumers = wcfModel.Consumers.ToCoreModel(),
                MaxSupportedConsumers = wcfModel.MaxSupportedConsumers,
                OwnerCompany = wcfModel.OwnerCompany,
                MaxSimultaneousConsumerConnections = wcfModel.MaxSimultaneousConsumerConnections
            };
        }

        /// <summary>
        /// Converts a collection of WCF models to a collection of core models.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The core models.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.EnterpriseConsumersResult> ToCoreModel(this System.Collections.Generic.IList<EnterpriseConsumersResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Converts element by element; a null element stays null and the order is kept.
            return wcfModels.Select(m => m.ToCoreModel()).ToList<BusinessCenter.Core.Model.EnterpriseConsumersResult>();
        }

        /// <summary>
        /// Converts a core model to a WCF model.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The WCF model.</returns>
        public static EnterpriseConsumersResult ToWcfModel(this BusinessCenter.Core.Model.EnterpriseConsumersResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            return new EnterpriseConsumersResult
            {
                Consumers = coreModel.Consumers.ToWcfModel(),
                MaxSupportedConsumers = coreModel.MaxSupportedConsumers,
                OwnerCompany = coreModel.OwnerCompany,
                MaxSimultaneousConsumerConnections = coreModel.MaxSimultaneousConsumerConnections
            };
        }

        /// <summary>
        /// Converts a collection of core models to a collection of WCF models.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The WCF models.</returns>
        public static System.Collections.Generic.IList<EnterpriseConsumersResult> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.EnterpriseConsumersResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList<EnterpriseConsumersResult>();
        }

        /// <summary>
        /// Converts a multiple result of EnterpriseConsumersResult.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The converted result.</returns>
        public static MultipleResult<EnterpriseConsumersResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.EnterpriseConsumersResult> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is the full count of matches and is copied unchanged rather than taken
            // from the length of Entries.
            return new MultipleResult<EnterpriseConsumersResult>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
