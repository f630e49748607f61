using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for converting between the core and WCF ExternalSourceConnStatus models.
    /// </summary>
    public static class ExternalSourceConnStatusExtensions
    {
        /// <summary>
        /// Converts a WCF model to a core model.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The core model.</returns>
        public static BusinessCenter.Core.Model.ExternalSourceConnStatus ToCoreModel(this ExternalSourceConnStatus wcfModel)
        {
            // Null input gives null output, matching the other converters so chained calls need no
            // extra checks.
            if (wcfModel == null)
            {
                return null;
            }

            // The two counts and the two connection flags are copied independently; nothing here
            // checks that the accessible count stays within the configured count.
            return new BusinessCenter.Core.Model.ExternalSourceConnStatus
            {
                ExternalServerConnectionsConfigured = wcfModel.ExternalServerConnectionsConfigured,
                ExternalServerConnectionsAccessible = wcfModel.ExternalServerConnectionsAccessible,
                IsXposServerConnected = wcfModel.IsXposServerConnected,
                IsSpiderServerConnected = wcfModel.IsSpiderServerConnected
            };
        }

        /// <summary>
        /// Converts a collection of WCF models to a collection of core models.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The core models.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.ExternalSourceConnStatus> ToCoreModel(this System.Collections.Generic.IList<ExternalSourceConnStatus> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // One output per input in the same order; null elements map to null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList<BusinessCenter.Core.Model.ExternalSourceConnStatus>();
        }

        /// <summary>
        /// Converts a core model to a WCF model.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The WCF model.</returns>
        public static ExternalSourceConnStatus ToWcfModel(this BusinessCenter.Core.Model.ExternalSourceConnStatus coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // Keep this field list in step with ToCoreModel so that both directions carry the same
            // data.
            return new ExternalSourceConnStatus
            {
                ExternalServerConnectionsConfigured = coreModel.ExternalServerConnectionsConfigured,
                ExternalServerConnectionsAccessible = coreModel.ExternalServerConnectionsAccessible,
                IsXposServerConnected = coreModel.IsXposServerConnected,
                IsSpiderServerConnected = coreModel.IsSpiderServerConnected
            };
        }

        /// <summary>
        /// Converts a collection of core models to a collection of WCF models.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The WCF models.</returns>
        public static System.Collections.Generic.IList<ExternalSourceConnStatus> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.ExternalSourceConnStatus> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList<ExternalSourceConnStatus>();
        }

        /// <summary>
        /// Converts a multiple result of ExternalSourceConnStatus.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The converted result.</returns>
        public static MultipleResult<ExternalSourceConnStatus> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ExternalSourceConnStatus> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // TotalCount is passed through, not derived from the entries on this page.
            return new MultipleResult<ExternalSourceConnStatus>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
