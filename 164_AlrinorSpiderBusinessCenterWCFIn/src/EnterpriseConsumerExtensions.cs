using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for converting between the core and WCF EnterpriseConsumer models.
    /// </summary>
    public static class EnterpriseConsumerExtensions
    {
        /// <summary>
        /// Converts a WCF model to a core model.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The core model.</returns>
        public static BusinessCenter.Core.Model.EnterpriseConsumer ToCoreModel(this EnterpriseConsumer wcfModel)
        {
            // A null contract model yields null rather than an empty core model, so callers can
            // tell "no consumer" apart from a consumer with default values.
            if (wcfModel == null)
            {
                return null;
            }

            // Every field is copied one to one, including both password pairs; a property added to
            // either model is not carried over until it is added here and in ToWcfModel.
            return new BusinessCenter.Core.Model.EnterpriseConsumer
            {
                Id = wcfModel.Id,
                CredentialId = wcfModel.CredentialId,
                ServicePackageId = wcfModel.ServicePackageId,
                ActiveForRealTime = wcfModel.ActiveForRealTime,
                ActiveForUserInterface = wcfModel.ActiveForUserInterface,
                OwnerId = wcfModel.OwnerId,
                UserName = wcfModel.UserName,
                Password = wcfModel.Password,
                Mail = wcfModel.Mail,
                Consumption = wcfModel.Consumption,
                IsEnterprise = wcfModel.IsEnterprise,
                SubscriptionId = wcfModel.SubscriptionId,
                IsConsumptionDataAvailable = wcfModel.IsConsumptionDataAvailable,
                MobilePhone = wcfModel.MobilePhone,
                FirstName = wcfModel.FirstName,
                LastName = wcfModel.LastName,
                Company = wcfModel.Company,
                NtripUserName = wcfModel.NtripUserName,
                NtripPassword = wcfModel.NtripPassword
            };
        }

        /// <summary>
        /// Converts a collection of WCF models to a collection of core models.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The core models.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.EnterpriseConsumer> ToCoreModel(this System.Collections.Generic.IList<EnterpriseConsumer> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Each element goes through the single-item conversion, so null entries stay null in
            // the result and the order and count are kept; an empty list gives a new empty list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList<BusinessCenter.Core.Model.EnterpriseConsumer>();
        }

        /// <summary>
        /// Converts a core model to a WCF model.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The WCF model.</returns>
        public static EnterpriseConsumer ToWcfModel(this BusinessCenter.Core.Model.EnterpriseConsumer coreModel)
        {
            // Mirrors ToCoreModel: null in, null out.
            if (coreModel == null)
            {
                return null;
            }

            // Field list must match ToCoreModel so that a round trip in either direction keeps
            // every value.
            return new EnterpriseConsumer
            {
                Id = coreModel.Id,
                CredentialId = coreModel.CredentialId,
                ServicePackageId = coreModel.ServicePackageId,
                ActiveForRealTime = coreModel.ActiveForRealTime,
                ActiveForUserInterface = coreModel.ActiveForUserInterface,
                OwnerId = coreModel.OwnerId,
                UserName = coreModel.UserName,
                Password = coreModel.Password,
                Mail = coreModel.Mail,
                Consumption = coreModel.Consumption,
                IsEnterprise = coreModel.IsEnterprise,
                SubscriptionId = coreModel.SubscriptionId,
                IsConsumptionDataAvailable = coreModel.IsConsumptionDataAvailable,
                MobilePhone = coreModel.MobilePhone,
                FirstName = coreModel.FirstName,
                LastName = coreModel.LastName,
                Company = coreModel.Company,
                NtripUserName = coreModel.NtripUserName,
                NtripPassword = coreModel.NtripPassword
            };
        }

        /// <summary>
        /// Converts a collection of core models to a collection of WCF models.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The WCF models.</returns>
        public static System.Collections.Generic.IList<EnterpriseConsumer> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.EnterpriseConsumer> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Builds a new list, so changes to the returned list do not affect the source list.
            return coreModels.Select(m => m.ToWcfModel()).ToList<EnterpriseConsumer>();
        }

        /// <summary>
        /// Converts a multiple result of EnterpriseConsumer.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The converted result.</returns>
        public static MultipleResult<EnterpriseConsumer> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.EnterpriseConsumer> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is copied as is and not recomputed from Entries, so a page of 20 entries
            // can report a total of 500.
            return new MultipleResult<EnterpriseConsumer>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
